/*
 * Checks that choosing a language rewrites the visible labels, both through the language panel's
 * buttons and through the dropdown. The first test builds the main menu labels and a panel with
 * ten language buttons, clicks them from last to first and compares two labels with a table for
 * each language. The second test builds a canvas that holds nested and inactive panels, calls
 * ChangeLanguage directly and expects every language-aware panel under the canvas to refresh,
 * including panels that are closed at that moment.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Job 11: the language buttons and dropdown switch the language and the labels follow.</summary>
public class LanguageJobTests : GameTest
{
    [Fact]
    public void EachLanguageButtonSwitchesTheMainMenuLabels()
    {
        Text play = World.Make<Text>("txt_btn_play");
        Text setting = World.Make<Text>("txt_btn_setting");
        // Only three labels are checked, but these are created with their exact names as well, so
        // the scene has the full set of main menu labels.
        foreach (string n in new[] { "txt_btn_language", "txt_btn_quitGame", "txt_btn_leaderboard" }) World.Make<Text>(n);
        Text title = World.Make<Text>("txt_title_language");
        // Both objects are built inactive and activated only after every field is wired, so their
        // start-up code runs with all references in place.
        GameObject menu = World.Inactive("MainMenu");
        menu.AddComponent<AudioSource>();
        menu.AddComponent<MainMenu>();
        GameObject panel = World.Inactive("Language_Panel");
        panel.AddComponent<AudioSource>();
        Language_panel lp = panel.AddComponent<Language_panel>();
        System.Func<string, Button> btn = n => World.Make<Button>(n, panel.transform);
        lp.btn_close = btn("btn_close");
        // The array order matches the two string tables below, from index 0 (English) to index 9
        // (German).
        Button[] buttons = { lp.btn_en = btn("en"), lp.btn_vi = btn("vi"), lp.btn_ja = btn("ja"), lp.btn_ko = btn("ko"),
            lp.btn_zh = btn("zh"), lp.btn_fr = btn("fr"), lp.btn_es = btn("es"), lp.btn_it = btn("it"), lp.btn_ru = btn("ru"), lp.btn_de = btn("de") };
        menu.SetActive(true);
        panel.SetActive(true);
        Engine.Step();
        Assert.Equal("Start", play.text);
        Assert.Equal("Settings", setting.text);

        string[] start = { "Start", "Bắt đầu", "スタート", "시작", "开始", "Commencer", "Empezar", "Inizia", "Начать", "Starten" };
        string[] language = { "Language", "Ngôn ngữ", "言語", "언어", "语言", "Langue", "Idioma", "Lingua", "Язык", "Sprache" };
        // Going from German back to English changes every label on each click, so a button that
        // failed to switch would leave the previous language's text and fail the comparison.
        for (int i = 9; i >= 0; i--)
        {
            buttons[i].Click();
            Assert.Equal(start[i], play.text);
            Assert.Equal(language[i], title.text);
        }
    }

    [Fact]
    public void DropdownSwitchRefreshesEveryPanelOfTheSceneOpenOrClosed()
    {
        GameObject canvas = World.Inactive("Canvas");
        canvas.AddComponent<LanguageDefault>();
        // The option panel sits two levels below the canvas, under OptionMenu.
        GameObject options = World.Inactive("Option_Panel", World.Inactive("OptionMenu", canvas.transform).transform);
        Language_OptionMenu menu = options.AddComponent<Language_OptionMenu>();
        System.Func<string, Text> text = n => World.Make<Text>(n, options.transform);
        menu.txt_option = text("option"); menu.txt_resume = text("resume"); menu.txt_unlocks = text("unlocks");
        menu.txt_input = text("input"); menu.txt_sound = text("sound"); menu.txt_environment = text("environment");
        menu.txt_exit = text("exit");
        GameObject solo = World.Inactive("Solo", canvas.transform);
        solo.AddComponent<LanguageOnePlayer>().txt_play = World.Make<Text>("txt_play", solo.transform);
        GameObject exit = World.Inactive("Exit_Panel", canvas.transform);
        ConfirmExitGame confirm = exit.AddComponent<ConfirmExitGame>();
        confirm.btn_yes = World.Make<Button>("yes", exit.transform);
        confirm.txt_title = text("title"); confirm.txt_yes = text("yes"); confirm.txt_no = text("no"); confirm.txt_note = text("note");
        DropDownLanguage dropdown = World.Make<DropDownLanguage>("Language_List", canvas.transform);
        // This loop activates only the canvas's direct children; options is a grandchild, so it is
        // activated separately.
        foreach (Transform t in canvas.transform) t.gameObject.SetActive(true);
        options.SetActive(true);
        canvas.SetActive(true);
        Engine.Step();
        Assert.Equal("Options", menu.txt_option.text);
        // Exit is closed after its first start-up, so the next dropdown change has to reach an
        // inactive panel.
        exit.SetActive(false); // the pause menu's exit panel, opened once and closed

        // The dropdown's index 9 is German; a panel two levels down and one with a private
        // refresh both follow.
        dropdown.ChangeLanguage(9);
        Assert.Equal("Optionen", menu.txt_option.text);
        Assert.Equal("Beenden", menu.txt_exit.text);
        Assert.Equal("Spielen", solo.GetComponent<LanguageOnePlayer>().txt_play.text);

        // Another index keeps German but still refreshes; closed panels follow as well.
        solo.SetActive(false);
        // Clearing the resume label shows that the -1 call still rewrites the text even though the
        // language stays German.
        menu.txt_resume.text = "";
        dropdown.ChangeLanguage(-1);
        Assert.Equal("Fortsetzen", menu.txt_resume.text);
        // Index 2 is chosen while solo and exit are still closed, and the Japanese text is
        // expected once they are reopened.
        dropdown.ChangeLanguage(2);
        solo.SetActive(true);
        exit.SetActive(true);
        Assert.Equal("プレイ", solo.GetComponent<LanguageOnePlayer>().txt_play.text);
        Assert.Equal("確認", confirm.txt_title.text);
    }
}
