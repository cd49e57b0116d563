/*
 * Checks quest progress saved as PlayerPrefs strings, keyed by the quest name followed by value or
 * reward. StartAchieve adds Achieve to an inactive object, activates it and steps once so it loads
 * its properties from those keys. Clearing Achieve.Instance lets a second Achieve load afresh, as
 * a new game would.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Job 14: quests (Achieve, ListQuest).</summary>
public class QuestJobTests : GameTest
{
    static Achieve StartAchieve()
    {
        GameObject go = World.Inactive("Achieve");
        Achieve achieve = go.AddComponent<Achieve>();
        go.SetActive(true);
        Engine.Step();
        return achieve;
    }

    [Fact]
    public void ProgressCompletesAQuestAndClaimingSavesItAndActivatesTheNext()
    {
        // A saved value of 4 plus one more completes enemy1, saving the value 5 and reward state
        // 1.
        PlayerPrefs.SetString("enemy1value", "4");
        Achieve achieve = StartAchieve();
        Assert.Same(achieve, Achieve.Instance);
        Assert.Equal(4, achieve.mProps["enemy1"].mValue);

        achieve.ProcessQuest("enemy1", 1);
        Assert.Equal("5", PlayerPrefs.GetString("enemy1value"));
        Assert.Equal("1", PlayerPrefs.GetString("enemy1reward"));

        GameObject panel = World.Inactive("QuestList");
        ListQuest list = panel.AddComponent<ListQuest>();
        list.clip = new AudioClip();
        panel.SetActive(true);
        Text key = World.Make<Text>("key");
        key.text = "enemy1";
        // Claiming by the key text plays the clip at a point. After 1.1 s enemy1 is closed with
        // reward 2 and enemy1_1 is active.
        list.ClarmReward(key);
        Assert.Contains(AudioSource.PlayedAtPoint, p => p.Key == list.clip);
        Engine.Run(1.1f);

        // What a new game reads back from the saved keys.
        Achieve.Instance = null;
        var saved = StartAchieve().mProps;
        Assert.False(saved["enemy1"].mIsActive);
        Assert.Equal(2, saved["enemy1"].mReward);
        Assert.True(saved["enemy1_1"].mIsActive);
        Assert.Equal(5, saved["enemy1"].mValue);
    }

    [Fact]
    public void OnlyActiveUnfinishedQuestsCountASceneLoadMarksReachedTargetsAndClaimedOnesStayClosed()
    {
        PlayerPrefs.SetString("Monster_02value", "5");
        PlayerPrefs.SetString("enemy1_1reward", "2");
        Achieve achieve = StartAchieve();

        // monster05 has no quest entry, so nothing is saved for it.
        achieve.ProcessQuest("monster05", 3);
        Assert.False(PlayerPrefs.HasKey("monster05value"));

        // Loading a level marks Monster_02, saved at 5, as reached with reward 1. While this
        // Achieve lives, a second one doesn't survive and Instance keeps the first.
        Application.LoadLevel(2);
        Engine.Step();
        Assert.Equal(1, achieve.mProps["Monster_02"].mReward);
        Assert.Equal("1", PlayerPrefs.GetString("Monster_02reward"));
        Assert.True(StartAchieve() == null);
        Assert.Same(achieve, Achieve.Instance);

        // A reached quest no longer counts, so its value stays at 5.
        achieve.ProcessQuest("Monster_02", 1);
        Assert.Equal(5, achieve.mProps["Monster_02"].mValue);

        // ActiveNextQuest opens Monster_02_1 but not enemy1_1, whose saved reward of 2 keeps it
        // closed.
        achieve.ActiveNextQuest();
        Assert.False(achieve.mProps["enemy1_1"].mIsActive);
        Assert.True(achieve.mProps["Monster_02_1"].mIsActive);

        // ReWard closes Monster_02 with reward 2 once a second has passed.
        achieve.ReWard("Monster_02");
        Engine.Run(1.1f);
        Assert.Equal(2, achieve.mProps["Monster_02"].mReward);
        Assert.False(achieve.mProps["Monster_02"].mIsActive);
    }
}
