/*
 * Opens a reward popup and fills it with the gold and cash amounts given, captioned by reward
 * kind. The static Show takes the component from the opened window, sets the caption text, then
 * shows or hides each amount's label and icon together.
 */
using UnityEngine;
using ME;

public class GoldForLevelupAmount : MonoBehaviour
{
    public enum RewardType
    {
        LEVELUP = 0,
        MISSION_REWARD = 1
    }

    public UILabel goldAmountLabel;
    public UITexture goldAmountIcon;
    public UILabel cashAmountLabel;
    public UITexture cashAmountIcon;
    public UILabel captionLabel;  

    public static void Show(int cashAmount, int goldAmount, RewardType type)
    {
        Window win = ME.Windows.Show(ME.Windows.WindowType.GoldForLevelUpWindow);
        GoldForLevelupAmount mb = win.GetComponent<GoldForLevelupAmount>();

        // Any other RewardType value leaves the caption text as it was.
        if (type == RewardType.LEVELUP)
            mb.captionLabel.text = Localization.Get("LevelUpKey");
        else if (type == RewardType.MISSION_REWARD)
            mb.captionLabel.text = Localization.Get("MissionRewardKey");

        // Zero or negative amounts hide both label and icon, so gold 0 with cash 50 shows only the
        // cash row.
        if (goldAmount > 0)
        {
            mb.goldAmountLabel.gameObject.SetActive(true);
            mb.goldAmountIcon.gameObject.SetActive(true);            
            mb.goldAmountLabel.text = goldAmount.ToString();
        }
        else
        {
            mb.goldAmountLabel.gameObject.SetActive(false);
            mb.goldAmountIcon.gameObject.SetActive(false);
        }
        
        // Cash follows the same rule independently of gold, so both rows can be hidden at once.
        if (cashAmount > 0)
        {
            mb.cashAmountLabel.gameObject.SetActive(true);
            mb.cashAmountIcon.gameObject.SetActive(true);
            mb.cashAmountLabel.text = cashAmount.ToString();
        }
        else
        {
            mb.cashAmountLabel.gameObject.SetActive(false);
            mb.cashAmountIcon.gameObject.SetActive(false);
        }
        
    }  
}
