/*
 * Exercises the file-picker screen through AppTest's Start and Run, which return the text of what
 * the app shows. Each test lays out files and folders under Storage, starts the app and compares
 * rows, toasts, dialogs and intents. Most runs begin with dialog 1 to dismiss the welcome dialog
 * of a first start. The drawer tests open the left drawer with menu home before tapping its rows.
 */
using System;
using System.IO;
using Android;
using Xunit;

public class PickerTests : AppTest
{
    const string Files = "file_list_fragment_place";

    [Fact]
    public void StartListsExternalStorageByNameWithIcons()
    {
        Directory.CreateDirectory(Path.Combine(Storage, "saves"));
        File.WriteAllText(Path.Combine(Storage, "b.sav"), "");
        File.WriteAllText(Path.Combine(Storage, "A.sav"), "");
        // Files and folders get their own icons.
        Assert.StartsWith("== MainFilePickerActivity | Scout Lite\n" + Files + "[0] [lessicondocument] | A.sav\n"
            + Files + "[1] [lessicondocument] | b.sav\n" + Files + "[2] [lessiconfolder] | saves\n", Start());
    }

    [Fact]
    public void TheWelcomeDialogShowsOnTheFirstStartOnly()
    {
        Assert.EndsWith("dialog: Welcome\nPick your save game to scout its players and staff.\n1=OK 2=Update\n", Start());
        Assert.EndsWith("intent: android.intent.action.VIEW http://apphelp.example/Tutorials/handheld-tutorial2017.aspx\n", Run("dialog 2"));
        // A second Start in the same test keeps what the first one recorded, so the welcome dialog
        // does not come back.
        Assert.DoesNotContain("dialog:", Start());
    }

    [Fact]
    public void FoldersOpenAndBackGoesUpOneFolderUntilTheRoot()
    {
        Directory.CreateDirectory(Path.Combine(Storage, "saves", "old"));
        Start();
        Assert.Contains(Files + "[0] [lessiconfolder] | old\n", Run("dialog 1", "tap " + Files + " 0"));
        Assert.Contains(Files + "[0] [lessiconfolder] | saves\n", Run("key back"));
        string screen = "";
        // Storage lies one folder below the root for each slash in its path. For example, /tmp/x
        // has two, so two backs from Storage reach the root, whose list shows tmp.
        foreach (char c in Storage)
            if (c == '/') screen = Run("key back");
        Assert.Contains("[lessiconfolder] | tmp\n", screen);
        // At the root, a further back leaves the screen unchanged.
        Assert.Equal(screen, Run("key back"));
    }

    [Fact]
    public void AFolderThatCantBeReadGivesAToastAndTheListStays()
    {
        Directory.CreateDirectory(Path.Combine(Storage, "gone"));
        Start();
        string screen = Run("dialog 1");
        // The folder is deleted only after the list is drawn, so its row is still there but
        // reading it fails.
        Directory.Delete(Path.Combine(Storage, "gone"));
        Assert.Equal(screen + "toast: Problem retrieving contents of " + Path.Combine(Storage, "gone") + "\n", Run("tap " + Files + " 0"));
    }

    [Fact]
    public void TheLeftDrawerOpensThePurchasePageOrExits()
    {
        Start();
        string screen = Run("dialog 1", "menu home");
        Assert.StartsWith("== MainFilePickerActivity | Menu\n", screen);
        Assert.Contains("left_drawer[0] Load from folder | Full Edition Only!\nleft_drawer[1] Website | Puchase Full Edition!\nleft_drawer[2] Exit | Exit FMM 17 Scout\n", screen);
        const string Purchase = "intent: android.intent.action.VIEW http://apphelp.example/Apps/redirect2017.html\n";
        Assert.EndsWith(Purchase, Run("tap left_drawer 0"));
        Assert.EndsWith(Purchase, Run("tap left_drawer 1"));
        // The exit row ends the app instead of showing another screen.
        Assert.Equal("== the app has ended\n", Run("tap left_drawer 2"));
        Assert.False(Device.Running);
    }

    [Fact]
    public void TheHelpDrawerOffersTutorialFriendsAndMail()
    {
        Start();
        string screen = Run("dialog 1", "menu home", "menu menu_gear");
        Assert.Contains("right_drawer[0] Tutorial\nright_drawer[1] Friends\nright_drawer[2] Email support\n", screen);
        Assert.DoesNotContain("left_drawer", screen);
        Assert.EndsWith("intent: android.intent.action.VIEW http://apphelp.example/Tutorials/mobile-tutorial2017.aspx\n", Run("tap right_drawer 0"));
        // Friends opens a dialog whose title is empty.
        Assert.EndsWith("dialog: \n", Run("tap right_drawer 1"));
        // key back closes that dialog before the mail row is tapped.
        Assert.EndsWith("intent: android.intent.action.CHOOSER intent={android.intent.action.SEND type=message/rfc822 email=info@apphelp.example subject=FMM 2017 Scout Help} title=Send mail...\n",
            Run("key back", "tap right_drawer 2"));
        // The gear item toggles: pressed again, it closes the help drawer.
        Assert.DoesNotContain("right_drawer", Run("menu menu_gear"));
        // The app info item is not available on this screen, so Device.Run rejects it.
        Assert.Throws<ArgumentException>(() => Device.Run("menu menu_app_info"));
        // The options menu holds only the gear item.
        Assert.EndsWith("options menu: menu_gear=Help\n", Run("key menu"));
    }

    [Fact]
    public void RotatingKeepsTheTitleOfTheLeftDrawersState()
    {
        Start();
        Assert.StartsWith("== MainFilePickerActivity | Menu\n", Run("dialog 1", "menu home", "rotate"));
        // Once the drawer is closed, the title returns to the app's own, and a rotation keeps that
        // too.
        Assert.StartsWith("== MainFilePickerActivity | Scout Lite\n", Run("menu home", "rotate"));
    }
}
