/*
 * Checks that each language the menu offers returns a non-blank string for each key the game asks
 * for. The keys are three fixed ones, the achievement titles and the menu captions. An unknown key
 * or language gives the empty string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class LangTests
{
    static readonly string[] MenuLanguages = { "English", "Italian", "German", "BrazilianPortuguese", "Spanish", "French", "Bulgarian" };

    static IEnumerable<string> KeysTheGameAsks()
    {
        // Awake fills the static achievement table. Titles are "Title_" plus the name without
        // spaces, so "Tap Out" becomes "Title_TapOut".
        new AchievementsData().Awake();
        var titles = AchievementsData.achievements.Values.Select(n => "Title_" + n.Replace(" ", string.Empty));
        return new[] { "tap_to_start", "PersonalBest", "SurvivalTime" }.Concat(titles).Concat(Captions);
    }

    // The objects with TranslateText in the main menu are named after these keys.
    public static readonly string[] Captions = { "against_the_clock", "lazy_mode", "achievements", "how_to_play", "exit_question" };

    [Fact]
    public void EveryLanguageTheMenuPicksHasEveryKey()
    {
        foreach (string language in MenuLanguages)
        {
            var lang = new Lang(language);
            foreach (string key in KeysTheGameAsks())
                Assert.False(string.IsNullOrWhiteSpace(lang.getString(key)), language + " lacks " + key);
        }
    }

    [Fact]
    public void AnUnknownKeyOrLanguageGivesTheEmptyString()
    {
        Assert.Equal(string.Empty, new Lang("English").getString("no_such_key"));
        Assert.Equal(string.Empty, new Lang("Klingon").getString("tap_to_start"));
    }
}
