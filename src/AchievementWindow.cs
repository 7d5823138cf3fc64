/*
 * Shows a pop-up achievement notice. Awake publishes the component through the static Instance so
 * other code can reach it. ShowAchievement fills the labels, shows the panel, and schedules Hide
 * through WaitAndCall with a delay of 3.
 */
using UnityEngine;

public class AchievementWindow : MonoBehaviourExt
{
    public static AchievementWindow Instance { get; private set; }

    public Showable achievementShowable;
    public UILabel titleLabel;
    public UILabel descriptionLabel;

    void Awake()
    {
        Instance = this;
    }

    protected virtual void OnDestroy()
    {
        Instance = null;
    }

    public void ShowAchievement(string title, string description)
    {
        // Null or empty text keeps the label's current text, so the Test call with nulls just
        // replays the panel with its last contents.
        if (!string.IsNullOrEmpty(title))
            titleLabel.text = title;
        if (!string.IsNullOrEmpty(description))
            descriptionLabel.text = description;
        achievementShowable.Show();
        StartCoroutine(WaitAndCall(3, () => achievementShowable.Hide()));
    }

    [ContextMenu("Test")]
    private void Test() {
        this.ShowAchievement(null, null);
    }
}
