/*
 * Checks three RenreNia device helpers: the fields GetPipeDevice fills in, which devices
 * SaveToRegistry writes under LocalMachine, and when LaunchSoundControlPanelApplet starts a
 * process.
 */
using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using RenreNia;
using Xunit;

public class RenreNiaTests
{
    [Fact]
    public void GetPipeDeviceMakesTheStreamerDevice()
    {
        DeviceInfo device = DSound.GetPipeDevice(true, 26);

        // The expected Ids end in the device number in hex (26 is 1A, then 12345678) and differ in
        // one byte with the flag.
        Assert.Equal(new Guid("4175746F-6E6F-6D69-6301-00000000001A"), device.Id);
        Assert.Equal(126, device.WaveId);
        Assert.Equal("Galravio Streamer 26", device.Name);
        Assert.Equal(SpeakerConfig.Stereo, device.Speakers);
        Assert.Equal(1, device.NumberOfPair);
        Assert.Equal(EndpointFormFactor.RemoteNetworkDevice, device.FormFactor);
        Assert.True(device.IsPipeDevice);
        Assert.Equal(new Guid("4175746F-6E6F-6D69-6300-000012345678"), DSound.GetPipeDevice(false, 0x12345678).Id);
    }

    [Fact]
    public void SaveToRegistryWritesTheNameOfStreamerDevicesOnly()
    {
        DeviceInfo device = DSound.GetPipeDevice(false, 7);
        string key = @"SOFTWARE\Galravio Controls\Devices\Audio\" + device.Id.ToString("B");
        string otherKey = @"SOFTWARE\Galravio Controls\Devices\Audio\" + Guid.Empty.ToString("B");
        try
        {
            device.SaveToRegistry("Living room");
            // A default DeviceInfo is saved too, and the assert below expects no key under the
            // empty Guid.
            new DeviceInfo().SaveToRegistry("Not a streamer");

            Assert.Equal("Living room", Registry.LocalMachine.OpenSubKey(key).GetValue("Name"));
            Assert.Null(Registry.LocalMachine.OpenSubKey(otherKey));
        }
        finally
        {
            // Passing false lets the delete go through when the key is missing, so cleanup does
            // not throw.
            Registry.LocalMachine.DeleteSubKeyTree(key, false);
        }
    }

    [Fact]
    public void LaunchSoundControlPanelAppletStartsTheAppletWhereItIs()
    {
        string workingDirectory = Environment.CurrentDirectory;
        string empty = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        Directory.CreateDirectory(empty);
        try
        {
            // From the build output directory, the applet starts and exits with code 0 within ten
            // seconds. From an empty directory, the call returns null.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            Process applet = DSound.LaunchSoundControlPanelApplet();
            Assert.NotNull(applet);
            Assert.True(applet.WaitForExit(10000));
            Assert.Equal(0, applet.ExitCode);

            Environment.CurrentDirectory = empty;
            Assert.Null(DSound.LaunchSoundControlPanelApplet());
        }
        finally
        {
            Environment.CurrentDirectory = workingDirectory;
            Directory.Delete(empty);
        }
    }
}
