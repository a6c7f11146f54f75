/*
 * Tests Settings against Data/settings.txt files of name:value lines, capturing console output to
 * check its messages; cases cover every key, locale, bad lines, vsync values, a missing file, Init
 * against ReloadSettingsFile, and non-numeric values.
 */
using System;
using System.Globalization;
using System.IO;
using HauntedHouseRide.Manager;
using OpenTK;
using Xunit;

// Settings reads from the working directory, so each test runs in a folder of its own.
public class SettingsTests : IDisposable
{
    readonly string oldDir = Directory.GetCurrentDirectory();
    readonly CultureInfo oldCulture = CultureInfo.CurrentCulture;
    readonly StringWriter output = new StringWriter();

    public SettingsTests()
    {
        Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
        Directory.CreateDirectory("Data");
        Console.SetOut(output);
    }

    public void Dispose()
    {
        Directory.SetCurrentDirectory(oldDir);
        // Restored here because one test switches the culture to de-DE.
        CultureInfo.CurrentCulture = oldCulture;
    }

    static void Write(string text) => File.WriteAllText("Data/settings.txt", text);

    [Fact]
    public void InitLoadsEachKey()
    {
        Write("brightness:0.5\ncontrast:2\nsaturation:3\nlightIntensity:4\nvsync:1");
        Settings.Instance.Init();
        var s = Settings.Instance;
        Assert.True(s.Loaded);
        Assert.Equal((0.5f, 2f, 3f, 4f, VSyncMode.On), (s.Brightness, s.Contrast, s.Saturation, s.MainLightIntensity, s.VSync));
        Assert.Contains("Set brightness to 0.5", output.ToString());
        // The success message must be the last thing printed.
        Assert.EndsWith("Settings initialized" + Environment.NewLine, output.ToString());
        // The file's decimal point holds whatever the machine's locale.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        Write("contrast:1.2");
        // de-DE writes decimals with a comma, yet the dot in 1.2 must still parse as 1.2.
        s.ReloadSettingsFile();
        Assert.Equal(1.2f, s.Contrast);
    }

    [Fact]
    public void BadLinesAreReportedAndVsyncOtherThanOneIsOff()
    {
        Write("a:b:c\ncolor:1\nvsync:2");
        // VSync starts On so the switch to Off by vsync:2 can be seen.
        var s = new Settings { VSync = VSyncMode.On };
        s.ReloadSettingsFile();
        Assert.Contains("Not enough parameters in line: a:b:c", output.ToString());
        Assert.Contains("Setting color is not defined", output.ToString());
        Assert.Equal(VSyncMode.Off, s.VSync);
        // Bad lines don't stop the load: later lines apply and Loaded ends true.
        Assert.True(s.Loaded);
    }

    [Fact]
    public void MissingFileLeavesUnloadedAndOnlyReloadReadsAgain()
    {
        // A fresh instance keeps the shared Settings.Instance untouched.
        var s = new Settings();
        s.Init();
        Assert.Contains("Error: Missing Settings file in: ./Data/settings.txt", output.ToString());
        Assert.False(s.Loaded);
        Write("brightness:2");
        s.Init();
        Assert.Equal(2f, s.Brightness);
        Write("brightness:3");
        // Once loaded, Init does not read again, so the value stays 2 until ReloadSettingsFile.
        s.Init();
        Assert.Equal(2f, s.Brightness);
        s.ReloadSettingsFile();
        Assert.Equal(3f, s.Brightness);
    }

    [Fact]
    public void NonNumericValueThrowsAndStaysUnloaded()
    {
        Write("brightness:high");
        var s = new Settings();
        // The parse failure escapes Init rather than being reported like bad lines.
        Assert.Throws<FormatException>(s.Init);
        Assert.False(s.Loaded);
    }
}
