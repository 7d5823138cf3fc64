/*
 * Multiply scales the whole multiplier, not the fraction: goldBonus 0.5 multiplied by k = 2
 * becomes (1.5 * 2) - 1 = 2.
 */
using System;

[Serializable]
public class RaceCombos {
	/// <summary>Extra fractions: 0 is none, 1 doubles.</summary>
	public float goldBonus;
	public float pointsBonus;

	public void Multiply(BoosterType type, float k) {
		if (type == BoosterType.Money)
			goldBonus = (1 + goldBonus) * k - 1;
		else
			pointsBonus = (1 + pointsBonus) * k - 1;
	}
}
