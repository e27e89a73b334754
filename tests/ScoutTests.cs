/*
 * Drives the app's scout screen with scripted commands and checks the text each command sequence
 * returns. Every test begins with Open, which writes a save to storage, starts the app, answers a
 * dialog and taps the first file. That leaves the app on the players page. Later Run calls
 * continue from whatever state earlier calls left, so the order of steps in a test matters. Most
 * checks match the returned text by prefix, suffix or containment rather than in full.
 */
using Android;
using Xunit;

public class ScoutTests : AppTest
{
    const string Purchase = "intent: android.intent.action.VIEW http://appsite.example/Apps/redirect2017.html\n";
    const string Upgrade = "intent: android.intent.action.VIEW http://upgrade.example/Apps/redirect2017.html\n";
    const string Alan = "lvPeople[1] Alan Smith | Northtown | 27 | 130 | 170 | 2.35M\n";
    /// <summary>
    /// This row is kept without its list-index prefix, so the full-page check can add the prefix
    /// and suffix checks can match the row by itself.
    /// </summary>
    const string Bobby = "Bobby | Southport | 22 | 130 | 170 | 450K\n";

    /// <summary>
    /// This must run before any other Run in a test. It returns the players page shown once the
    /// file opens.
    /// </summary>
    string Open()
    {
        SaveFile.Write(Storage);
        Start();
        return Run("dialog 1", "tap file_list_fragment_place 0");
    }

    [Fact]
    public void ASaveShowsOneRowAPlayer()
    {
        Assert.Equal("== MainScoutActivity | Players\nlvPeople[0] Name | Club | Age | CA | PA | Value\n" + Alan + "lvPeople[2] " + Bobby, Open());
    }

    [Fact]
    public void TheFilterListsNamesContainingTheTextWhateverTheCase()
    {
        Open();
        Assert.Contains("Apply\nReset\n", Run("menu FilterMainList"));
        // The upper-case text still keeps only the first player, so the name match ignores case.
        // The filter panel is also gone from the result, so applying closes it.
        string filtered = Run("type inputName SMI", "tap btnApplyFilter");
        Assert.EndsWith(Alan, filtered);
        Assert.DoesNotContain("Apply", filtered);
        // Applying an empty name lifts the filter, so the second player is the last row again.
        Assert.EndsWith(Bobby, Run("menu FilterMainList", "type inputName", "tap btnApplyFilter"));
        // Reset lifts the filter and also clears the typed text, since the reopened menu no longer
        // shows it.
        string reset = Run("menu FilterMainList", "type inputName smi", "tap btnResetFilter");
        Assert.EndsWith(Bobby, reset);
        Assert.DoesNotContain("Apply", reset);
        Assert.DoesNotContain("smi", Run("menu FilterMainList"));
        // Each of the four upgrade buttons opens the same upgrade link.
        foreach (string button in new[] { "btnUpgrade", "btnUpgrade2", "btnUpgrade3", "btnUpgrade4" })
            Assert.EndsWith(Upgrade, Run("tap " + button));
    }

    [Fact]
    public void ATappedRowShowsThatPersonsDetails()
    {
        Open();
        // Row 2 is the second player, because row 0 is the header. Unset fields show as "-".
        Assert.EndsWith("dialog: Bobby\nCommon name: Bob \"Bobby\" Jones\nPosition: GK\nBest foot: Both\nNationality: England\n"
            + "Job: Southport (Player Coach)\nValue: 450000  Wage: 1000\nFavourite club: -\nFavourite person: -\nDisliked person: -\n",
            Run("tap lvPeople 2"));
        // Back closes the detail dialog first. Under the filter, the first player sits at row 1,
        // right below the header.
        Assert.Contains("dialog: Alan Smith\nCommon name: -\nPosition: DLRC,MC/ST\nBest foot: Mostly right\n",
            Run("key back", "menu FilterMainList", "type inputName smi", "tap btnApplyFilter", "tap lvPeople 1"));
    }

    [Fact]
    public void ThePagesShowTheShortlistAndTheStaff()
    {
        Open();
        Assert.Equal("== MainScoutActivity | Shortlist\nShortlist: Full Edition\nlvShortListPeople[0] Name | Club | Age | CA | PA | Value\n", Run("page 1"));
        Assert.EndsWith(Upgrade, Run("tap btnUpgrade"));
        // Page 2 lists staff under their own columns. Page 0 then returns to the players list.
        Assert.Equal("== MainScoutActivity | Staff\nStaff search: Full Edition\nlvStaffPeople[0] Alan Smith | Northtown | PLY | FIT | G | - | -\n"
            + "lvStaffPeople[1] Carl Smithers | Northtown | CO | YTH | B | 120 | 150\nlvStaffPeople[2] Carl Smithers | Northtown | CO | YTH | B | 120 | 150\n",
            Run("page 2"));
        Assert.EndsWith(Bobby, Run("page 0"));
    }

    [Fact]
    public void TheLeftDrawerPurchasesReloadsSummarisesAndHelps()
    {
        Open();
        // Entry 2 leaves the scout screen, so it is tapped last.
        Assert.Contains("drawer_left[2] Options | Load another save\n", Run("menu home"));
        Assert.EndsWith(Purchase, Run("tap drawer_left 0"));
        Assert.EndsWith(Purchase, Run("tap drawer_left 1"));
        Assert.EndsWith("toast: Save Game Manager:  Jo Bloggs | Team Managing: Northtown\n", Run("tap drawer_left 3"));
        // Entry 4 swaps the left drawer for the help drawer.
        string help = Run("tap drawer_left 4");
        Assert.Contains("drawer_right[0] Tutorial\n", help);
        Assert.DoesNotContain("drawer_left", help);
        Assert.StartsWith("== MainFilePickerActivity | Scout Lite\n", Run("menu home", "tap drawer_left 2"));
    }

    [Fact]
    public void TheHelpDrawerOffersTutorialAboutAndMail()
    {
        Open();
        string help = Run("page 1", "menu home", "menu ViewHelp");
        Assert.Contains("drawer_right[0] Tutorial\ndrawer_right[1] About\ndrawer_right[2] Email support\n", help);
        Assert.DoesNotContain("drawer_left", help);
        Assert.EndsWith("intent: android.intent.action.VIEW http://appsite.example/Tutorials/tutorial2016.aspx\n", Run("tap drawer_right 0"));
        Assert.EndsWith("dialog: \n", Run("tap drawer_right 1"));
        Assert.EndsWith("intent: android.intent.action.CHOOSER intent={android.intent.action.SEND type=message/rfc822 email=info@appsite.example subject=FMM 2017 Scout Help} title=Send mail...\n",
            Run("key back", "tap drawer_right 2"));
        // Toggling help again closes the drawer and keeps the shortlist page. Opening home
        // afterwards does not bring the drawer back.
        string closed = Run("menu ViewHelp");
        Assert.StartsWith("== MainScoutActivity | Shortlist\n", closed);
        Assert.DoesNotContain("drawer_right", closed);
        Assert.DoesNotContain("drawer_right", Run("menu ViewHelp", "menu home"));
    }

    [Fact]
    public void BackIsSwallowedAndRotatingKeepsThePage()
    {
        Open();
        string staff = Run("page 2");
        // Back and rotate both leave the staff page text unchanged.
        Assert.Equal(staff, Run("key back"));
        Assert.Equal(staff, Run("rotate"));
    }
}
