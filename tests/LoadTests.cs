/*
 * Drives the app end to end on a save built by SaveFile. Each test writes the file into storage,
 * starts the app, dismisses the welcome dialog and taps the first picker row. It then reads the
 * scout activity's lists or the screen text. Some saves break one name reference, to check how
 * loading copes with a name that has no record or no id.
 */
using System.Linq;
using Android;
using lite.iscoutfmm2017.dalleno;
using Xunit;

public class LoadTests : AppTest
{
    [Fact]
    public void LoadingASaveReadsItsPeopleClubsAndStaff()
    {
        string save = SaveFile.Write(Storage);
        Start();
        // dialog 1 presses the welcome dialog's first button, and row 0 is the only file,
        // career.sav.
        Run("dialog 1", "tap file_list_fragment_place 0");
        var scout = (MainScoutActivity)Device.Top;
        Assert.Equal(save, scout.path);
        var alan = scout.playerPeople.Single(p => p.FirstName == "Alan");
        // The written value 2346 is expected as 2.35M and Bob's 450 as 450K. Alan's feet, left 12
        // and right 20, read as Mostly right.
        Assert.Equal(("Alan Smith", "DLRC,MC/ST", "Mostly right", 27, "2.35M"), (alan.FullName, alan.ScoutPosition, alan.BestFoot, alan.Age, alan.shortValue));
        Assert.Equal(("Northtown", "England", "Northtown/England", "Southport"), (alan.ClubName, alan.NationalityName, alan.Job, alan.FavouriteClubName));
        var bob = scout.playerPeople.Single(p => p.FirstName == "Bob");
        Assert.Equal(("Bobby", "Bob \"Bobby\" Jones", "GK", "Both", "450K"), (bob.FullName, bob.CommonName, bob.ScoutPosition, bob.BestFoot, bob.shortValue));
        Assert.Equal(("ATT", "S"), (bob.StaffViewModel.StaffType, bob.StaffViewModel.StaffBadge));
        // A coach alone is no non-player; Alan's physio role and Carl's scout and non-playing data each add a row.
        Assert.Equal(new[] { "Alan Smith", "Carl Smithers", "Carl Smithers" }, scout.nonPlayerPeople.Select(p => p.FullName));
        var carl = scout.nonPlayerPeople[1];
        // The ages 27 and 46 fit a game year of 2017 in which Alan's birth day 150 has passed and
        // Carl's 250 has not.
        Assert.Equal(("YTH", "B", "CO", 120, 46), (carl.StaffViewModel.StaffType, carl.StaffViewModel.StaffBadge, carl.ClubRoleShortName, (int)carl.NonPlayingData.CurrentAbility, carl.Age));
        Assert.Equal(("FIT", "G"), (alan.StaffViewModel.StaffType, alan.StaffViewModel.StaffBadge));
        Assert.Equal("Save Game Manager:  Jo Bloggs | Team Managing: Northtown", scout.GS);
    }

    [Fact]
    public void ASurnameWithNoRecordEndsTheLoadWithTheErrorToastAndAnEmptyList()
    {
        // The surname table holds ids 0 to 2 only, so id 9 matches no record.
        SaveFile.Write(Storage, carlSurnameId: 9);
        Start();
        string screen = Run("dialog 1", "tap file_list_fragment_place 0");
        Assert.StartsWith("== MainScoutActivity | Players\nlvPeople[0] Name | Club | Age | CA | PA | Value\ntoast: Load Error.", screen);
        Assert.EndsWith("Load Failed.\ntoast: No players were loaded from this save.\n", screen);
        Assert.True(Device.Running);
        // Filtering after the failed load still shows just the list's header row.
        Assert.EndsWith("Players\nlvPeople[0] Name | Club | Age | CA | PA | Value\n", Run("menu FilterMainList", "type inputName smi", "tap btnApplyFilter"));
    }

    [Fact]
    public void APersonWithNoFirstNameIsNamedByHisSurname()
    {
        SaveFile.Write(Storage, carlFirstNameId: -1);
        Start();
        Assert.DoesNotContain("Load Error", Run("dialog 1", "tap file_list_fragment_place 0"));
        // A first-name id of -1 leaves the first name empty, hence the leading space.
        Assert.Equal(" Smithers", ((MainScoutActivity)Device.Top).nonPlayerPeople[1].FullName);
    }

    [Fact]
    public void ComingBackToTheScoutScreenReloadsTheFilePicker()
    {
        SaveFile.Write(Storage);
        Start();
        Run("dialog 1", "tap file_list_fragment_place 0", "page 1");
        string picker = Run("key home");
        Assert.StartsWith("== MainFilePickerActivity | ", picker);
        Assert.Contains("file_list_fragment_place[0] [lessicondocument] | career.sav\n", picker);
        // The picker lists the folder afresh, and tapping the file again opens the scout screen
        // once more.
        Assert.StartsWith("== MainScoutActivity | ", Run("tap file_list_fragment_place 0"));
    }
}
