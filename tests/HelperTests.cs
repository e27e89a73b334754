/*
 * Checks four small helpers without starting the app: the date picker dialog a fragment builds,
 * the fixed-width shortlist name record, enum descriptions and the ARGB1555 colour conversion.
 * Each test calls its helper directly and compares plain values.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using Android.App;
using lite.iscoutfmm2017.dalleno.FMMObjects;
using lite.iscoutfmm2017.dalleno.FMMUtils;
using lite.iscoutfmm2017.dalleno.Fragments;
using lite.iscoutfmm2017.dalleno.Helpers;
using Xunit;

public class HelperTests
{
    [Fact]
    public void TheDatePickerGetsTheMonthLessOne()
    {
        var dialog = (DatePickerDialog)new DatePickerDialogFragment(null, new DateTime(2017, 3, 9), null).OnCreateDialog(null);
        // Android date pickers count months from 0, so the 9 March date must arrive as month 2.
        Assert.Equal((2017, 2, 9), (dialog.DatePicker.Year, dialog.DatePicker.Month, dialog.DatePicker.DayOfMonth));
    }

    [Fact]
    public void AShortlistNameIsWritten128BytesWideAndReadsBack()
    {
        // Code page 1252, as the runtime registers it at start (this test starts no app).
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        var stream = new MemoryStream();
        new Shortlist { Name = "Alan Smith" }.Write(new BinaryWriter(stream));
        new Shortlist { Name = "José Núñez" }.Write(new BinaryWriter(stream));
        // Two names at 128 bytes each give 256, whatever a name's length; the accented letters
        // take one byte each in code page 1252.
        Assert.Equal(256, stream.Length);
        var reader = new BinaryReader(new MemoryStream(stream.ToArray()));
        Assert.Equal(("Alan Smith", "José Núñez"), (new Shortlist(reader).Name, new Shortlist(reader).Name));
    }

    [Fact]
    public void GetDescriptionGivesTheLabelElseTheNameElseTheNumber()
    {
        Assert.Equal("P/C", Utils.GetDescription(Enums.PeopleShortRoles.PlayerCoach));
        Assert.Equal("Gold", Utils.GetDescription(Enums.CoachBadge.Gold));
        Assert.Equal("9", Utils.GetDescription((Enums.ScoutShortRoles)9));
    }

    [Fact]
    public void ARGB1555WidensEachChannelAndTakesAlphaFromTheTopBit()
    {
        var converter = new ColorConverter();
        Assert.Equal(Color.FromArgb(0, 255, 255, 255).ToArgb(), converter.FromARGB1555(0x7FFF).ToArgb());
        // Setting bit 15 gives alpha 255. The red field is 0x4000 >> 10 = 16 and the blue field is
        // 1; they are expected to widen to 132 and 8.
        Assert.Equal(Color.FromArgb(255, 132, 0, 8).ToArgb(), converter.FromARGB1555(0x8000 | 0x4000 | 0x0001).ToArgb());
    }
}
