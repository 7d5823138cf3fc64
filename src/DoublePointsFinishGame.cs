/*
 * A reward button on the finish screen, shown only when a video can be played. After a fully
 * watched video it hides itself and doubles the score and money combos. It then refreshes the
 * finish list, rewrites its last two rows with the new percentages, and restarts the label count
 * so the extra gold is credited.
 */
using ObreDor;
using UnityEngine;
using UnityEngine.Advertisements;

public class DoublePointsFinishGame : MonoBehaviour
{
    public GameFinishScrollDelegate finishScrollDelegate;
    public DynamicScrollView scrollView;
    public AnimationMultipleLabels animationLabels;

    void Start () {
        gameObject.SetActive(VideoManager.CanShowVideo());
    }

    void OnClick() {
        VideoManager.ShowVideo((result) => {
            // Skipped or failed videos give no reward and leave the button visible.
            if (result != ShowResult.Finished)
                return;

            gameObject.SetActive(false);
            Race.raceCombos.Multiply(BoosterType.Scores, 2);
            Race.raceCombos.Multiply(BoosterType.Money, 2);
            finishScrollDelegate.UpdateView();
            int count = finishScrollDelegate.Count;
            RaceCombos combo = Race.raceCombos;
            // The last two rows hold gold and then points; with a Count of 5 they are rows 3 and
            // 4.
            Process(scrollView.GetObjectAt(count - 2), "ExtraGoldKey", combo.goldBonus.PlusPercent());
            Process(scrollView.GetObjectAt(count - 1), "ExtraPointsKey", combo.pointsBonus.PlusPercent());
            animationLabels.StartAnimation();
        });
    }

	void Process(GameObject go, string caption, string value) {
        ScrollItemPropertyView prop = go.GetComponent<ScrollItemPropertyView>();
        ItemProperty item = new ItemProperty(Localization.Get(caption), value);
        prop.Init(item);
    }

   
}
