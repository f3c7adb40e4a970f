/*
 * Describes audio render endpoints as DeviceInfo objects and builds synthetic ones. Setting
 * DeviceInfo.Id looks up the endpoint's properties key in the local machine registry and loads a
 * form factor and a speaker position bitmask. The Speakers getter turns that bitmask, together
 * with any configuration set earlier, into a SpeakerConfig, and NumberOfPair maps that to a pair
 * count. DSound.GetPipeDevice composes a GUID with a fixed prefix from a sequence number and fills
 * a DeviceInfo, which IsPipeDevice and SaveToRegistry later recognise by that prefix.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;
using System.Net;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices.ComTypes;
using System.Security;
using System.Security.Permissions;
using System.Reflection;

namespace RenreNia
{
    /// <summary>
    /// Some names share a value, so they act as the same member for casts, comparisons and switch
    /// cases in this file.
    /// </summary>
    public enum SpeakerConfig : uint
    {
        SevenPointOneWide = 7,
        SevenPointOneSurround = 8,
        SevenPointOne = 7,
        FivePointOneBack = 6,
        FivePointOneSurround = 9,
        FivePointOne = 6,
        Surround = 5,
        Stereo = 4,
        Quad = 3,
        Mono = 2,
        HeadPhone = 1,
        DirectOut = 0,
    };

    /// <summary>
    /// The Id setter casts values straight from a registry number, so these numbers must match the
    /// ones stored there; UnknownFormFactor is also the fallback when no number is found.
    /// </summary>
    public enum EndpointFormFactor : uint
    {
        UnknownFormFactor = 10,
        RemoteNetworkDevice = 0,
        Speakers = 1,
        LineLevel = 2,
        Headphones = 3,
        Microphone = 4,
        Headset = 5,
        Handset = 6,
        UnknownDigitalPassthrough = 7,
        SPDIF = 8,
        HDMI = 9
    }

    public class DeviceInfo
    {
        private Guid    m_guid;
        private int     m_waveId;
        private string  m_name;
        private string  m_module;
        private string  m_interface;
        private bool    m_isDefault = false;
        /// <summary>
        /// DirectOut as the starting value makes Speakers derive the layout from the bitmask until
        /// a configuration is set.
        /// </summary>
        private SpeakerConfig m_speakerConfig = SpeakerConfig.DirectOut;
        /// <summary>
        /// Speakers treats each set bit of this mask as one speaker.
        /// </summary>
        private uint m_dwSpeakerPosition = 0;
        private EndpointFormFactor m_FormFactor;
        
        public Guid Id
        {
            get { return m_guid; }
            internal set
            {
                m_guid = value;
                // Both values are reset before the lookup, so a new Id never keeps the previous
                // device's form factor or mask. They stay at these defaults for Guid.Empty, a
                // missing key or a value that does not parse as uint.
                m_FormFactor = EndpointFormFactor.UnknownFormFactor;
                m_dwSpeakerPosition = 0;
                {
                    if (value != Guid.Empty)
                    {
                        // The "B" format wraps the GUID in curly braces to form the subkey name;
                        // OpenSubKey returns null when the key does not exist, which the next
                        // check handles.
                        Microsoft.Win32.RegistryKey regKey = 
                            Microsoft.Win32.Registry.LocalMachine.OpenSubKey(
                                string.Format(@"SOFTWARE\Microsoft\Windows\CurrentVersion\MMDevices\Audio\Render\{0}\Properties", 
                                m_guid.ToString("B")));

                        if (regKey != null)
                        {
                            // Property 0 is read as the form factor and property 3 as the speaker
                            // position mask. Each value is converted through its text form, so a
                            // value whose text is not an unsigned integer is ignored.
                            object o = regKey.GetValue("{1da5d803-d492-4edd-8c23-e0c0ffee7f0e},0");
                            uint dw;
                            if (o != null && uint.TryParse(o.ToString(), out dw))
                            {
                                m_FormFactor = (EndpointFormFactor)dw;
                            }
                            object o1 = regKey.GetValue("{1da5d803-d492-4edd-8c23-e0c0ffee7f0e},3");
                            uint dw1;
                            if (o1 != null && uint.TryParse(o1.ToString(), out dw1))
                            {
                                m_dwSpeakerPosition = dw1;
                            }
                            regKey.Close();
                        }
                    }
                }
            }
        }
        public int WaveId
        {
            get { return m_waveId; }
            internal set { m_waveId = value; }
        }

        public string Name
        {
            get { return m_name; }
            internal set { m_name = value; }
        }

        public string Module
        {
            get { return m_module; }
            internal set { m_module = value; }
        }

        public string Interface
        {
            get { return m_interface; }
            internal set { m_interface = value; }
        }

        public bool IsDefault
        {
            get { return m_isDefault; }
            internal set { m_isDefault = value; }
        }

        /// <summary>
        /// Derives the layout from the speaker position bitmask when the stored config is DirectOut,
        /// Stereo or HeadPhone; any other stored config is returned as is. The derived value is
        /// cached in m_speakerConfig, so a derived Mono, Quad or larger layout is never recalculated
        /// on later reads.
        /// </summary>
        public SpeakerConfig Speakers
        {
            get
            {
                // Counts the set bits of the mask: 0x3F gives 6, which maps below to
                // FivePointOneBack, and 0x63F gives 8, which maps to SevenPointOneWide.
                uint dw = m_dwSpeakerPosition;
                int speakers = 0;

                if (dw != 0)
                {
                    do
                    {
                        speakers += (int)(dw & 1);
                        dw = dw >> 1;
                    } while (dw != 0);
                }
                switch (m_speakerConfig)
                {
                    case SpeakerConfig.DirectOut:
                    case SpeakerConfig.Stereo:
                        if (m_speakerConfig == SpeakerConfig.Stereo)
                        {
                            speakers = 2;
                        }
                        // An SPDIF endpoint forces a count of 8, so it reports SevenPointOneWide
                        // whatever its mask. This check runs after the Stereo override, so it wins
                        // over it.
                        if (m_FormFactor == EndpointFormFactor.SPDIF)
                        {
                            speakers = 8;
                        }
                        break;
                    case SpeakerConfig.Mono:
                    case SpeakerConfig.Quad:
                    case SpeakerConfig.Surround:
                    case SpeakerConfig.FivePointOneBack:
                    case SpeakerConfig.SevenPointOneWide:
                    case SpeakerConfig.SevenPointOneSurround:
                    case SpeakerConfig.FivePointOneSurround:
                        return m_speakerConfig;
                }

                // Counts between the listed layouts round down, e.g. 3 gives Stereo and 5 gives
                // Quad; any count above 7 gives SevenPointOneWide.
                switch (speakers)
                {
                    case 0:
                        m_speakerConfig = SpeakerConfig.DirectOut;
                        break;
                    case 1:
                        m_speakerConfig = SpeakerConfig.Mono;
                        break;
                    case 2:
                    case 3:
                        m_speakerConfig = SpeakerConfig.Stereo;
                        break;
                    case 4:
                    case 5:
                        m_speakerConfig = SpeakerConfig.Quad;
                        break;
                    case 6:
                    case 7:
                        m_speakerConfig = SpeakerConfig.FivePointOneBack;
                        break;
                    default:
                        m_speakerConfig = SpeakerConfig.SevenPointOneWide;
                        break;
                }
                return m_speakerConfig;
            }
            internal set { m_speakerConfig = value; }
        }

        /// <summary>
        /// Maps the layout returned by Speakers to a count of pairs, and every layout not listed
        /// gives 0. Reading this can update the value that the Speakers getter stores.
        /// </summary>
        public int NumberOfPair
        {
            get
            {
                switch (Speakers)
                {
                    case SpeakerConfig.Quad:         return 2;
                    case SpeakerConfig.Stereo:       return 1;
                    case SpeakerConfig.Surround:     return 1;
                    case SpeakerConfig.FivePointOneBack: 
                    case SpeakerConfig.FivePointOneSurround:  return 3;
                    case SpeakerConfig.SevenPointOneWide:
                    case SpeakerConfig.SevenPointOneSurround: return 4;
                }

                return 0;
            }

        }

        public EndpointFormFactor FormFactor
        {
            get { return m_FormFactor; }
            internal set { m_FormFactor = value; }
        }
        public bool IsPipeDevice
        {
            get
            {
                // Compares against upper-cased text because Guid.ToString produces lower-case hex.
                // The prefix is the one GetPipeDevice writes, so every GUID it builds matches.
                return m_guid.ToString().ToUpper().StartsWith("4175746F-6E6F-6D69-63");
            }
        }

        public void SaveToRegistry(string name)
        {
            // Only GUIDs with the IsPipeDevice prefix are saved, and others are skipped silently.
            // CreateSubKey opens the key if it exists or creates it, so the Name value is
            // overwritten on each call.
            if (m_guid.ToString().ToUpper().StartsWith("4175746F-6E6F-6D69-63"))
            {
                Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(string.Format(@"SOFTWARE\Galravio Controls\Devices\Audio\{0}", m_guid.ToString("B")));
                if (regKey != null)
                {
                    regKey.SetValue("Name", name, Microsoft.Win32.RegistryValueKind.String);
                    regKey.Close();
                }
            }
        }

    }

    public class DSound
    {
        private delegate int DirectSoundEnumDelegate( ref Guid lpGuid, string lpcstrDescription, string lpcstrModule, IntPtr lpContext);
        
        public DSound()
        {
        }

        /// <summary>
        /// Returns null when the applet file is missing from the system folder; otherwise returns
        /// whatever Process.Start gives for it.
        /// </summary>
        public static Process LaunchSoundControlPanelApplet()
        {
            Process p = null;
            string appletFile = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.System), "mmsys.cpl");
            if (System.IO.File.Exists(appletFile))
            {
                p = Process.Start(appletFile);
            }
            return p;
        }

        public static DeviceInfo GetPipeDevice(bool toFile, int sequence)
        {
            // HostToNetworkOrder puts the int in big-endian order, and its bytes are then written
            // in memory order. On a little-endian machine the hex text therefore reads most
            // significant byte first, so sequence 1 yields "00000001".
            int networkSequence = IPAddress.HostToNetworkOrder(sequence);

            DeviceInfo device = new DeviceInfo();
            StringBuilder guidText = new StringBuilder();
            // The prefix, the 01 or 00 flag and "-0000" fill the first four groups and the start
            // of the last, and the eight hex digits from the sequence complete its twelve digits.
            // For example, toFile true with sequence 1 ends in "6301-000000000001".
            guidText.Append("4175746F-6E6F-6D69-63");
            guidText.Append(toFile ? "01" : "00");
            guidText.Append("-0000");
            byte[] sequenceBytes = BitConverter.GetBytes(networkSequence);
            int x = 0;
            do{
                guidText.AppendFormat("{0:X2}", sequenceBytes[x]);
                x++;
            } while(x < sequenceBytes.Length);   
     
            // Setting Id runs the registry lookup and resets FormFactor, so FormFactor must be
            // assigned after it, as done below; otherwise it would hold UnknownFormFactor or the
            // registry value.
            device.Id = new Guid(guidText.ToString());
            // WaveId is offset by 100 from the sequence, e.g. sequence 3 gives 103.
            device.WaveId = sequence + 100;
            device.Name = string.Format("Galravio Streamer {0}", sequence);
            device.Module = string.Empty;
            device.Interface = string.Empty;
            device.IsDefault = false;
            // A stored Stereo makes Speakers report Stereo, since RemoteNetworkDevice is not SPDIF
            // and Stereo forces a count of 2.
            device.Speakers = SpeakerConfig.Stereo;
            device.FormFactor = EndpointFormFactor.RemoteNetworkDevice;
            return device;
        }
    }
    
}
