/*
 * Checks the device helpers alone: vibration calls print what the Android vibrator receives, and
 * SaveState survives a trip through XML while malformed XML throws.
 */
using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class DeviceTests
{
    [Fact]
    public void VibrationReachesThePhonesVibrator()
    {
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        Vibration.Vibrate();
        Vibration.VibrateL(50);
        Vibration.VibrateP(new long[] { 100, 200 }, -1);
        Vibration.Cancel();
        Assert.True(Vibration.HasVibrator());
        // Vibrate() with no argument prints the same 50 ms call as VibrateL(50); the last empty
        // entry comes from the newline after the final line.
        Assert.Equal(new[] { "android: vibrator.vibrate(50)", "android: vibrator.vibrate(50)",
            "android: vibrator.vibrate([100, 200], -1)", "android: vibrator.cancel()", "" },
            output.ToString().Split(Environment.NewLine));
    }

    [Fact]
    public void SaveStateRoundTripsThroughXml()
    {
        string xml = new SaveState().Serialize();
        Assert.Contains("<SaveState", xml);
        Assert.IsType<SaveState>(xml.Deserialize<SaveState>());
        Assert.Throws<InvalidOperationException>(() => "<SaveState><broken".Deserialize<SaveState>());
    }
}
