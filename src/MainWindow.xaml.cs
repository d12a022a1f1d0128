/*
 * Controls eight networked pods from one WPF window, each with an address box, a duration list, a
 * start button and readouts. Addresses and durations live under the current user's registry key;
 * the constructor loads them, checks and pings each pod once, and then starts two dispatcher
 * timers. The 400 ms timer advances each started pod's elapsed seconds and shows them. The 2
 * second timer pings each valid pod, sends it the two relay states for its session phase through a
 * WebGet request, and shows the temperature and relay values parsed from the XML reply. Most
 * per-pod work goes through the shared field pod and the widget fields that setupGUI points at
 * that pod's controls, so pod must be set before setupGUI, TestIP or PingTest is called.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Net;
using System.Net.NetworkInformation;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using System.Xml;
using Microsoft.Win32;
using Forms = System.Windows.Forms;

namespace PodControl
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Counts running processes whose name contains the given text and returns true at the
        /// second match, because the calling process supplies one match itself. With PodControl as
        /// the name, one running copy gives false and a second copy gives true; any other process
        /// whose name merely contains the text is counted too.
        /// </summary>
        public bool IsProcessOpen(string name)
        {
            /* Check for another process open first */
            bool first = false;

            foreach (Process clsProcess in Process.GetProcesses())
            {
                if (clsProcess.ProcessName.Contains(name))
                {
                    if (first == false)
                        first = true;
                    else
                        return true;
                }
            }

            return false;
        }

        /* Format for Temp Getting result */
        private string CtoF(string c)
        {
            // Takes the leading number of a Celsius reading, which may have a minus sign, a
            // fraction and trailing units, and returns it in Fahrenheit with two decimals and an F
            // suffix. For "21.5C" the match is 21.5, 21.5 × 1.8 + 32 = 70.7, and the result is
            // "70.70F". Text that does not start with a number, including the empty string
            // ParseOurXML returns on failure, gives an empty string, which the caller treats as no
            // new reading.
            double result_c, result_f;
            Regex r = new Regex("^-?\\d+(?:\\.\\d+)?");

            Match m = r.Match(c);
            if (m.Success)
            {
                // The invariant culture makes the dot in the reply the decimal separator whatever
                // the machine's locale; the formatted output, by contrast, follows the current
                // culture.
                result_c = double.Parse(m.Value, CultureInfo.InvariantCulture);
                result_f = ((result_c * 1.8) + 32);
                return string.Format("{0:N2}F", result_f);
            }
            else
                return "";
        }

        /* Make a readable time from second value */
        private string FormatToTime(int val)
        {
            // Splits a count of seconds into hours, minutes and seconds, each padded to two
            // digits, and shows negative input as 00:00:00. For 3725 seconds: 3725 % 60 = 5
            // seconds, 62 % 60 = 2 minutes, 1 % 60 = 1 hour, giving "01:02:05".
            int seconds, minutes, hours;

            if (val < 0) val = 0;
            seconds = val % 60;

            val /= 60;
            minutes = val % 60;

            val /= 60;
            hours = val % 60;

            return hours.ToString("D2") + ":" + minutes.ToString("D2") + ":" + seconds.ToString("D2");
        }

        /* BOGUS Check */
        private bool CheckIP(string ip, int pod)
        {
            // An address is accepted only with exactly four dot-separated parts, each parsing as
            // a byte from 0 to 255. Errors are shown under the matching pod.
            bool badIP = false;

            var items = ip.Split('.');
            if (items.Length != 4)
            {
                badIP = true;
            }
            else
            {
                foreach (var s in items)
                {
                    byte aByte;
                    // Byte.TryParse fails on empty parts, as in "1..2.3", and on values above 255,
                    // so either marks the address bad.
                    if (Byte.TryParse(s, out aByte) == false)
                    {
                        /* Invalid IP */
                        badIP = true;
                    }
                }
            }


            // A failure sets UnableToComm, which makes the pod's start handler return at once, and
            // clears GoodIP, so the 2 second tick neither pings nor contacts the pod and only
            // raises its no-comm count.
            if (badIP)
            {
                IP_Error("IP Address not in proper 4 Octet format.", pod);
                UnableToComm[pod] = true;
                GoodIP[pod] = false;
                return false;
            }
           if (ip != "0.0.0.0" && IsIPUsed(IPAddress.Parse(ip), pod) == true)
            {
                IP_Error("IP Address is in Use.", pod);
                UnableToComm[pod] = true;
                GoodIP[pod] = false;
                return false;
            }

            // Success clears the error text and sets GoodIP but leaves UnableToComm as it was; a
            // successful ping in TestIP is what clears that flag.
            IP_Error("", pod);
            GoodIP[pod] = true;
            return true;
        }

        /// <summary>
        /// Pings the address and records the result in UnableToComm for the pod held in the shared
        /// field pod, not for any pod found from the address, so the caller sets pod first. Empty
        /// and all-zero addresses return false without a ping and leave the flag unchanged.
        /// </summary>
        public bool TestIP(string addr)
        {
            if (addr != "" && addr != "0.0.0.0")
            {
                if (PingTest(addr) == true)
                {
                    UnableToComm[pod] = false;
                    return true;
                }
                else
                {
                    UnableToComm[pod] = true;
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Writes the message under the address box of pod index 0 to 7, and an empty message
        /// clears it. Any index outside 0 to 6 goes to the eighth pod's box.
        /// </summary>
        public void IP_Error(string message, int pod)
        {
            if (pod == 0)
                IP_Error_1.Text = message;
            else if (pod == 1)
                IP_Error_2.Text = message;
            else if (pod == 2)
                IP_Error_3.Text = message;
            else if (pod == 3)
                IP_Error_4.Text = message;
            else if (pod == 4)
                IP_Error_5.Text = message;
            else if (pod == 5)
                IP_Error_6.Text = message;
            else if (pod == 6)
                IP_Error_7.Text = message;
            else
                IP_Error_8.Text = message;
        }

        /* Dims and Control Structures */
        int pod;
        /// <summary>
        /// Widgets of the pod in the field pod, pointed there by setupGUI so the timer loops can
        /// use one set of names for all eight pods; they stay valid only until setupGUI runs again.
        /// </summary>
        TextBox ThisIP;
        TextBox ThisTime;
        TextBox R1Val;
        TextBox R2Val;
        TextBox T;
        ComboBox ThisSelection;
        Button ThisStart;

        /// <summary>
        /// Seconds per duration unit: 60 in normal use, so a 90 minute setting ends after 5400
        /// seconds, and 1 in test mode, so the same setting ends after 90 seconds.
        /// </summary>
        int MConst = 1;
        /// <summary>
        /// Per pod, set by a failed address check, a failed ping or a missing reply; while it is
        /// true the pod's start handler does nothing.
        /// </summary>
        bool[] UnableToComm = new bool[8];

        /// <summary>
        /// Elapsed seconds of each pod's session, advanced by OnTimedEvent2 and compared with
        /// CurrTimeOut times MConst by OnTimedEvent1.
        /// </summary>
        int[] Timer = new int[8];
        /// <summary>
        /// Whether each pod's session runs; the start handlers toggle it and OnTimedEvent1 clears
        /// it when the time is up.
        /// </summary>
        bool[] started = new bool[8];
        /// <summary>
        /// Set by CheckIP; a false entry keeps OnTimedEvent1 from pinging or contacting that pod.
        /// </summary>
        bool[] GoodIP = new bool[8];
        string[] IPtoUse = new string[8];
        int[] RetryCnt = new int[8];

        /// <summary>
        /// Consecutive ticks on which a pod was skipped, capped at 3; PingTest sets it back to 0 on
        /// success.
        /// </summary>
        int[] NoCommCnt= new int[8];
        /// <summary>
        /// Session length of each pod in minutes, from the registry or the duration list.
        /// </summary>
        int []CurrTimeOut = new int[8];

        /// <summary>
        /// When OnTimedEvent2 last saw the second change; only its Second part is compared.
        /// </summary>
        DateTime RefTime = DateTime.Now;

        static bool blink = true;

        /// <summary>
        /// One WebGet per pod, picked by index in OnTimedEvent1; the exit handler makes its own.
        /// </summary>
        WebGet wb0 = new WebGet();
        WebGet wb1 = new WebGet();
        WebGet wb2 = new WebGet();
        WebGet wb3 = new WebGet();
        WebGet wb4 = new WebGet();
        WebGet wb5 = new WebGet();
        WebGet wb6 = new WebGet();
        WebGet wb7 = new WebGet();
        /* Timer / Initialization Routine */
        public MainWindow()
        {
            /* Check Running Status */
            if (IsProcessOpen("PodControl"))
            {
                // A second process whose name contains PodControl means another copy is open, so
                // this one exits before any window or timer exists.
                Forms.MessageBox.Show("The Contoller is Already running.", "Error");
                Environment.Exit(0);
            }


            /* Start to Initialize our stuff */
            DispatcherTimer timer = new DispatcherTimer();
            DispatcherTimer timer2 = new DispatcherTimer();

            /* Start our WPF window - full sets of Widgets, etc. */
            InitializeComponent();

            /* Do the Registry Stuff */
            if (GetRegIP(0) == null || GetRegIP(4) == null)
            {
                // Defaults are written for all eight pods when the value for pod 0 or pod 4 is
                // missing, which also replaces any addresses already stored for the other pods.
                this.SetRegIP("192.168.147.201", 0);
                this.SetRegIP("192.168.147.202", 1);
                this.SetRegIP("192.168.147.203", 2);
                this.SetRegIP("192.168.147.204", 3);
                this.SetRegIP("192.168.147.205", 4);
                this.SetRegIP("192.168.147.206", 5);
                this.SetRegIP("192.168.147.207", 6);
                this.SetRegIP("192.168.147.208", 7);
            }

            IPAddress1.Text = GetRegIP(0);
            IPAddress2.Text = GetRegIP(1);
            IPAddress3.Text = GetRegIP(2);
            IPAddress4.Text = GetRegIP(3);
            IPAddress5.Text = GetRegIP(4);
            IPAddress6.Text = GetRegIP(5);
            IPAddress7.Text = GetRegIP(6);
            IPAddress8.Text = GetRegIP(7);
            // Setting Text can raise the boxes' text-changed events, whose handlers here turn the
            // text blue, so black is applied after all the boxes are filled.
            IPAddress1.Foreground = Brushes.Black;
            IPAddress2.Foreground = Brushes.Black;
            IPAddress3.Foreground = Brushes.Black;
            IPAddress4.Foreground = Brushes.Black;
            IPAddress5.Foreground = Brushes.Black;
            IPAddress6.Foreground = Brushes.Black;
            IPAddress7.Foreground = Brushes.Black;
            IPAddress8.Foreground = Brushes.Black;

            Version.Text = StrtButtonLabels.ThisVer;
            if (TestModeItem.IsChecked)
            {
                MConst = 1;
            }
            else
            {
                MConst = 60;
            }
            /* Do initial setups and a 2 sec. timer */
            for (pod = 0; pod < 8; pod++)
            {
                started[pod] = false;
                Timer[pod] = 0;
                RetryCnt[pod] = 0;
                NoCommCnt[pod] = 0;

                GoodIP[pod] = false;
                UnableToComm[pod] = false;

                // GetRegDuration gives -1 for a missing value, so on a first run, as for any
                // stored value outside 30 to 270 minutes, the length falls back to 90 and the
                // registry is rewritten.
                CurrTimeOut[pod] = this.GetRegDuration(pod);
                if (CurrTimeOut[pod] < 30 || CurrTimeOut[pod] > 270)
                {
                    CurrTimeOut[pod] = 90;
                    this.SetRegDuration(90, pod);
                }
                setupGUI(pod);

                // These labels must match GetCurrentTimeout and SetDurationLable character for
                // character, because the list holds text and both lookups compare strings.
                ThisSelection.Items.Add("30 Minutes");
                ThisSelection.Items.Add("45 Minutes");
                ThisSelection.Items.Add("60 Minutes");
                ThisSelection.Items.Add("1.25 Hours");
                ThisSelection.Items.Add("1.50 Hours");
                ThisSelection.Items.Add("1.75 Hours");
                ThisSelection.Items.Add("2.00 Hours");
                ThisSelection.Items.Add("2.50 Hours");
                ThisSelection.Items.Add("3.00 Hours");
                ThisSelection.Items.Add("4.50 Hours");
                ThisSelection.Width = 100;
                // SetDurationLable turns the stored minutes back into a label; a value in range
                // but not in the list, such as 100, gives null and leaves nothing selected.
                ThisSelection.SelectedItem = SetDurationLable(CurrTimeOut[pod]);

                // The startup check validates the address and pings it once; a red background
                // marks a bad format, a duplicate or a failed ping.
                if (CheckIP(ThisIP.Text, pod))
                {
                    if (TestIP(ThisIP.Text) == false)
                    {
                        /* Ping Test to find out */
                        IPtoUse[pod] = "";
                        ThisIP.Background = Brushes.Red;
                    }
                    IPtoUse[pod] = ThisIP.Text;
                }
                else
                {
                    IPtoUse[pod] = "";
                    ThisIP.Background = Brushes.Red;
                }
            }
            // pod goes back to 0 after the loop; the handlers that use it later set it themselves
            // first.
            pod = 0;

            RefTime = DateTime.Now;
            // Both timers are DispatcherTimers, so their handlers run on the UI thread and touch
            // the controls directly; the 2 second one talks to the pods and the 400 ms one keeps
            // the clocks.
            timer.Tick += OnTimedEvent1;
            timer.Interval = new TimeSpan(0, 0, 0, 2, 0);
            timer.IsEnabled = true;
            timer.Start();

            /* GUI, LED, etc. - roughly a 1/2 second timer */
            timer2.Tick += OnTimedEvent2;
            timer2.Interval = new TimeSpan(0, 0, 0, 0, 400);
            timer2.IsEnabled = true;
            timer2.Start();
        }

        /* Timer Calls here */
        private void OnTimedEvent2(object source, EventArgs e)
        {
            /* Is it a new second? */
            DateTime time = DateTime.Now;

            // In test mode the warning shows on odd seconds and clears on even ones, so it flashes
            // with a two second period.
            if (TestModeItem.IsChecked)
            {
                if ((time.Second & 0x01) == 0x01)
                {
                    TestMessage.Text = "Warning: 1 Sec. Test Mode";
                    blink = false;
                }
                else
                {
                    TestMessage.Text = "";
                    blink = true;
                }
            }
            else
            {
                TestMessage.Text = "";
            }

            // Work happens only when the wall-clock second changes. The difference wraps at the
            // minute: going from second 58 to second 1 gives 1 - 58 = -57, which is corrected to 1
            // + (60 - 58) = 3.
            if (time.Second != RefTime.Second)
            {
                int diffTime = time.Second - RefTime.Second;
                if (diffTime < 1)
                    diffTime = time.Second + (60 - RefTime.Second);

                RefTime = DateTime.Now;

                // setupGUI runs first so ThisTime is this pod's clock. Started pods gain the
                // elapsed seconds, while stopped pods are held at zero, so a new start counts from
                // 0.
                for (pod = 0; pod < 8; pod++)
                {
                    setupGUI(pod);
                    if (started[pod] == true)
                        Timer[pod] += diffTime;
                    else
                        Timer[pod] = 0;

                    ThisTime.Text = FormatToTime(Timer[pod]);
                }
            }
        }

        /* Main 2 second Timer */
        /* IMPORTANT: note that Send Floats to all pods */
        /*            and/or Reset all Pods IP attachments are done here */
        private void OnTimedEvent1(object source, EventArgs e)
        {
            char relay1, relay2;
            string res, reading;
            int activeCount = 0;

            // MConst is read again each tick, so switching test mode changes the end and warning
            // points of running sessions at once; elapsed seconds are not rescaled.
            if (TestModeItem.IsChecked)
            {
                MConst = 1;
            }
            else
            {
                MConst = 60;
            }

            /* This Deals with Float Change */
            if (SharedFlags.AllFloating > 0)
            {
                // A pending float request restarts every pod from zero: a stopped pod gets one
                // start click, and a running pod gets two, the first stopping it and clearing its
                // timer and the second starting it again. Pods flagged UnableToComm ignore the
                // clicks and stay as they are. Each call passes the pod's own start button, which
                // the handler relabels.
                if (started[0] == false)
                    POD1start_Click(this.StartDuration_1, new RoutedEventArgs());

                else
                {
                    POD1start_Click(this.StartDuration_1, new RoutedEventArgs());
                    POD1start_Click(this.StartDuration_1, new RoutedEventArgs());
                }

                if (started[1] == false)
                    POD2start_Click(this.StartDuration_2, new RoutedEventArgs());

                else
                {
                    POD2start_Click(this.StartDuration_2, new RoutedEventArgs());
                    POD2start_Click(this.StartDuration_2, new RoutedEventArgs());
                }

                if (started[2] == false)
                    POD3start_Click(this.StartDuration_3, new RoutedEventArgs());

                else
                {
                    POD3start_Click(this.StartDuration_3, new RoutedEventArgs());
                    POD3start_Click(this.StartDuration_3, new RoutedEventArgs());
                }

                if (started[3] == false)
                    POD4start_Click(this.StartDuration_4, new RoutedEventArgs());

                else
                {
                    POD4start_Click(this.StartDuration_4, new RoutedEventArgs());
                    POD4start_Click(this.StartDuration_4, new RoutedEventArgs());
                }

                if (started[4] == false)
                    POD5start_Click(this.StartDuration_5, new RoutedEventArgs());

                else
                {
                    POD5start_Click(this.StartDuration_5, new RoutedEventArgs());
                    POD5start_Click(this.StartDuration_5, new RoutedEventArgs());
                }

                if (started[5] == false)
                    POD6start_Click(this.StartDuration_6, new RoutedEventArgs());

                else
                {
                    POD6start_Click(this.StartDuration_6, new RoutedEventArgs());
                    POD6start_Click(this.StartDuration_6, new RoutedEventArgs());
                }

                if (started[6] == false)
                    POD7start_Click(this.StartDuration_7, new RoutedEventArgs());

                else
                {
                    POD7start_Click(this.StartDuration_7, new RoutedEventArgs());
                    POD7start_Click(this.StartDuration_7, new RoutedEventArgs());
                }

                if (started[7] == false)
                    POD8start_Click(this.StartDuration_8, new RoutedEventArgs());

                else
                {
                    POD8start_Click(this.StartDuration_8, new RoutedEventArgs());
                    POD8start_Click(this.StartDuration_8, new RoutedEventArgs());
                }

                // The flag is cleared only after all eight pods are handled, so one request is
                // acted on once.
                SharedFlags.AllFloating = 0;
            }

            if (SharedFlags.AllReset > 0)
            {
                // A pending reset gives each running pod one click, which stops it and zeros its
                // timer; stopped pods are left alone, so none is started by the reset.
                if (started[0] == true)
                {
                    POD1start_Click(this.StartDuration_1, new RoutedEventArgs());
                }

                if (started[1] == true)
                {
                    POD2start_Click(this.StartDuration_2, new RoutedEventArgs());
                }

                if (started[2] == true)
                {
                    POD3start_Click(this.StartDuration_3, new RoutedEventArgs());
                }

                if (started[3] == true)
                {
                    POD4start_Click(this.StartDuration_4, new RoutedEventArgs());
                }

                if (started[4] == true)
                {
                    POD5start_Click(this.StartDuration_5, new RoutedEventArgs());
                }

                if (started[5] == true)
                {
                    POD6start_Click(this.StartDuration_6, new RoutedEventArgs());
                }

                if (started[6] == true)
                {
                    POD7start_Click(this.StartDuration_7, new RoutedEventArgs());
                }

                if (started[7] == true)
                {
                    POD8start_Click(this.StartDuration_8, new RoutedEventArgs());
                }

                SharedFlags.AllReset = 0;
            }

            /* Going through pods */
            for (pod = 0; pod < 8; pod++)
            {
                // setupGUI points the widget fields at this pod before anything below reads them.
                setupGUI(pod);

                /* Continue the timer for each Pod if it is active */
                if(GoodIP[pod] == true && TestIP(IPtoUse[pod]) == true)
                {
                    // This branch needs GoodIP and a successful ping on this tick; because of
                    // short-circuiting, a pod with GoodIP false is not pinged at all.
                    ThisIP.Background = Brushes.LightGreen;
                    if (started[pod] == true)
                    {
                        // Only pods that are running and reachable are counted into ActiveFloats.
                        activeCount++;
                        // relay1 and relay2 are the relay states sent to the pod,
                        // as '1' or '0'. Relay 1 is on for the whole session. Relay 2 follows the
                        // Audio box as last set by the button or by the pod's own reply.
                        relay1 = '1';
                        if (R2Val.Text == "ON")
                            relay2 = '1';
                        else
                            relay2 = '0';
                        ThisTime.Background = Brushes.LightGreen;

                        if (CurrTimeOut[pod] >= 5)
                        {
                            // The last five duration units are a warning phase in which the clock
                            // turns yellow and both relays are on. With 90 minutes in normal mode
                            // the session ends at 90 × 60 = 5400 seconds and the warning starts at
                            // 5400 - 5 × 60 = 5100 seconds; in test mode the same happens at 90
                            // and 85 seconds.
                            if (Timer[pod] >= CurrTimeOut[pod] * MConst - (MConst * 5))
                            {
                                ThisTime.Background = Brushes.Yellow;
                                relay1 = '1';
                                relay2 = '1';
                            }
                        }

                        if (Timer[pod] >= CurrTimeOut[pod] * MConst)
                        {
                            // At the end the pod is stopped here directly rather than through its
                            // start handler, so this works even while UnableToComm is set, and the
                            // request on this same tick already sends both relays off.
                            ThisStart.Content = "Start";
                            ThisStart.Foreground = Brushes.Black;
                            Timer[pod] = 0;
                            relay1 = '0';
                            relay2 = '0';
                            started[pod] = false;
                        }
                    }
                    else
                    {
                        // A reachable pod that is not running is still polled, with both relays
                        // off, so its readouts stay current.
                        ThisTime.Background = Brushes.White;
                        relay1 = relay2 = '0';
                    }
                   
                    /* Audio and Relay Checks */
                    if (IPtoUse[pod] != "" && IPtoUse[pod] != "0.0.0.0")
                    {
                        /* Send the URI Request */
                        if (pod == 0)
                        {
                            // Each pod has its own WebGet. The relay states go with the request,
                            // and the reply is the XML status parsed below.
                            res = wb0.GetURLData(IPtoUse[pod], relay1, relay2);
                        }
                        else if (pod == 1)
                        {
                            res = wb1.GetURLData(IPtoUse[pod], relay1, relay2);
                        }
                        else if (pod == 2)
                        {
                            res = wb2.GetURLData(IPtoUse[pod], relay1, relay2);
                        }
                        else if (pod == 3)
                        {
                            res = wb3.GetURLData(IPtoUse[pod], relay1, relay2);
                        }
                        else if (pod == 4)
                        {
                            res = wb4.GetURLData(IPtoUse[pod], relay1, relay2);
                        }
                        else if (pod == 5)
                        {
                            res = wb5.GetURLData(IPtoUse[pod], relay1, relay2);
                        }
                        else if (pod == 6)
                        {
                            res = wb6.GetURLData(IPtoUse[pod], relay1, relay2);
                        }
                        else
                        {
                            res = wb7.GetURLData(IPtoUse[pod], relay1, relay2);
                        }

                        // Each field is written only when found, so a partial reply keeps older
                        // values on screen. The Relay2 text stored in R2Val is what the next tick
                        // sends as relay2, so the pod's own report overrides an earlier Audio
                        // toggle.
                        if (res != null)
                        {
                            reading = CtoF(this.ParseOurXML("Monitor/Temperature1", res));
                            if (reading != "")
                            {
                                T.Text = reading;
                            }

                            reading = this.ParseOurXML("Monitor/Relay1", res);
                            if (reading != "")
                            {
                                R1Val.Text = reading;
                            }

                            reading = this.ParseOurXML("Monitor/Relay2", res);
                            if (reading != "")
                            {
                                R2Val.Text = reading;
                            }
                        }
                        else
                        {
                            /* No Comm On Success to GetURLData() */
                            ThisIP.Background = Brushes.Red;
                            // A missing reply blocks the pod's start button through UnableToComm;
                            // the next tick's successful ping in TestIP clears it again.
                            UnableToComm[pod] = true;
                            T.Text = "NoCOMM";
                        }

                        res = "";
                    }
                }
                else
                {
                    /* No Comm On GetURLData() */
                    NoCommCnt[pod]++;
                    // The address only turns red on the third skipped tick in a row, about six
                    // seconds, so a single missed ping does not flash it; the count stops at 3.
                    if (NoCommCnt[pod] > 2)
                    {
                        NoCommCnt[pod] = 3;
                        ThisIP.Background = Brushes.Red;
                    }
                }
            }
            // Receives the number of pods that are running and answered the ping on this tick.
            SharedFlags.ActiveFloats = activeCount;
        }


        /* Various Traps and GUI Events / Time Settings */
        private void TextBox_TextChanged_1(object sender, TextChangedEventArgs e)
        {
        }

        private void ComboBox_SelectionChanged_1(object sender, SelectionChangedEventArgs e)
        {
            // Converts the chosen label to minutes and stores it. A running session takes the new
            // length on the next 2 second tick, because the warning and end checks read
            // CurrTimeOut every time. The other seven handlers do the same for their own index.
            var selection = DurationSelection_1.SelectedItem.ToString();
            CurrTimeOut[0] = this.GetCurrentTimeout(selection);
            this.SetRegDuration(CurrTimeOut[0], 0);
        }
        private void ComboBox_SelectionChanged_2(object sender, SelectionChangedEventArgs e)
        {
            var selection = DurationSelection_2.SelectedItem.ToString();
            CurrTimeOut[1] = this.GetCurrentTimeout(selection);
            this.SetRegDuration(CurrTimeOut[1], 1);
        }
        private void ComboBox_SelectionChanged_3(object sender, SelectionChangedEventArgs e)
        {
            var selection = DurationSelection_3.SelectedItem.ToString();
            CurrTimeOut[2] = this.GetCurrentTimeout(selection);
            this.SetRegDuration(CurrTimeOut[2], 2);
        }
        private void ComboBox_SelectionChanged_4(object sender, SelectionChangedEventArgs e)
        {
            var selection = DurationSelection_4.SelectedItem.ToString();
            CurrTimeOut[3] = this.GetCurrentTimeout(selection);
            this.SetRegDuration(CurrTimeOut[3], 3);
        }
        private void ComboBox_SelectionChanged_5(object sender, SelectionChangedEventArgs e)
        {
            var selection = DurationSelection_5.SelectedItem.ToString();
            CurrTimeOut[4] = this.GetCurrentTimeout(selection);
            this.SetRegDuration(CurrTimeOut[4], 4);
        }
        private void ComboBox_SelectionChanged_6(object sender, SelectionChangedEventArgs e)
        {
            var selection = DurationSelection_6.SelectedItem.ToString();
            CurrTimeOut[5] = this.GetCurrentTimeout(selection);
            this.SetRegDuration(CurrTimeOut[5], 5);
        }
        private void ComboBox_SelectionChanged_7(object sender, SelectionChangedEventArgs e)
        {
            var selection = DurationSelection_7.SelectedItem.ToString();
            CurrTimeOut[6] = this.GetCurrentTimeout(selection);
            this.SetRegDuration(CurrTimeOut[6], 6);
        }
        private void ComboBox_SelectionChanged_8(object sender, SelectionChangedEventArgs e)
        {
            var selection = DurationSelection_8.SelectedItem.ToString();
            CurrTimeOut[7] = this.GetCurrentTimeout(selection);
            this.SetRegDuration(CurrTimeOut[7], 7);
        }

        /* XML parse routine */
        public string ParseOurXML(string rElement, string xmlData)
        {
            // Returns the inner text of the first node matching the XPath rElement, such as
            // Monitor/Temperature1 for a Temperature1 child of a Monitor root element. A reply
            // that is not well-formed XML, or has no such node, gives an empty string.
            XmlDocument doc = new XmlDocument();
            // With no resolver, loading does not fetch any external DTD or entity the reply points
            // to.
            doc.XmlResolver = null;
            try
            {
                doc.LoadXml(xmlData);
            }
            catch (Exception)
            {
                return "";
            }
            try
            {
                // A missing node gives null, and reading its InnerText then throws into the catch
                // below, which is how absent fields become empty strings.
                XmlNode node = doc.SelectSingleNode(rElement);
                return node.InnerText;
            }
            catch (Exception)
            {
                return "";
            }
         }

        private void T1_TextChanged(object sender, TextChangedEventArgs e)
        {
        }
     
        private void SetIP_Click_1(object sender, RoutedEventArgs e)
        {
            // Applies the address for pod index 0: black text marks it as applied, CheckIP
            // validates it against the format and the other boxes, and SetRegIP stores the
            // normalized form, which is written back to the box and to IPtoUse. A rejected address
            // empties IPtoUse, so the pod is no longer contacted. The other seven handlers do the
            // same for their own index.
            pod = 0;
            IPAddress1.Foreground = Brushes.Black;
            if (CheckIP(IPAddress1.Text, pod))
                IPAddress1.Text = IPtoUse[pod] = SetRegIP(IPAddress1.Text, pod);
            else
                IPtoUse[pod] = "";
        }

        private void SetIP_Click_2(object sender, RoutedEventArgs e)
        {
           pod = 1;
           IPAddress2.Foreground = Brushes.Black; 
            if (CheckIP(IPAddress2.Text, pod))
                IPAddress2.Text = IPtoUse[pod] = SetRegIP(IPAddress2.Text, pod);
            else
                IPtoUse[pod] = "";
        }

        private void SetIP_Click_3(object sender, RoutedEventArgs e)
        {
           pod = 2;
           IPAddress3.Foreground = Brushes.Black;
            if (CheckIP(IPAddress3.Text, pod))
                IPAddress3.Text = IPtoUse[pod] = SetRegIP(IPAddress3.Text, pod);
            else
                IPtoUse[pod] = "";
        }

        private void SetIP_Click_4(object sender, RoutedEventArgs e)
        {
            pod = 3;
            IPAddress4.Foreground = Brushes.Black;

            if (CheckIP(IPAddress4.Text, pod))
                IPAddress4.Text = IPtoUse[pod] = SetRegIP(IPAddress4.Text, pod);
            else
                IPtoUse[pod] = "";
        }

        private void SetIP_Click_5(object sender, RoutedEventArgs e)
        {
            pod = 4;
            IPAddress5.Foreground = Brushes.Black;
            if (CheckIP(IPAddress5.Text, pod))
                IPAddress5.Text = IPtoUse[pod] = SetRegIP(IPAddress5.Text, pod);
            else
                IPtoUse[pod] = "";
        }

        private void SetIP_Click_6(object sender, RoutedEventArgs e)
        {
            pod = 5;
            IPAddress6.Foreground = Brushes.Black;
            if (CheckIP(IPAddress6.Text, pod))
                IPAddress6.Text = IPtoUse[pod] = SetRegIP(IPAddress6.Text, pod);
            else
                IPtoUse[pod] = "";

        }

       private void SetIP_Click_7(object sender, RoutedEventArgs e)
        {
            pod = 6;
            IPAddress7.Foreground = Brushes.Black;
            if (CheckIP(IPAddress7.Text, pod))
                IPAddress7.Text = IPtoUse[pod] = SetRegIP(IPAddress7.Text, pod);
            else
                IPtoUse[pod] = "";
        }

        private void SetIP_Click_8(object sender, RoutedEventArgs e)
        {
            pod = 7;
            IPAddress8.Foreground = Brushes.Black;
            if (CheckIP(IPAddress8.Text, pod))
                IPAddress8.Text = IPtoUse[pod] = SetRegIP(IPAddress8.Text, pod);
            else
                IPtoUse[pod] = "";
        }

        /// <summary>
        /// Sends one ICMP echo with a 32 byte payload, no fragmentation and a 120 ms timeout, and
        /// reports true only for a Success reply. Success also resets NoCommCnt for the pod in the
        /// shared field pod. Any exception, such as from a host name that cannot be resolved, gives
        /// false, and the Ping is disposed on every path.
        /// </summary>
        public bool PingTest(string IPval)
        {
            Ping pinger = new Ping();
            PingOptions options = new PingOptions();
            options.DontFragment = true;
            string data = "aaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa";
            byte[] buffer = Encoding.ASCII.GetBytes(data);
            int timeout = 120;
            try
            {
                PingReply reply = pinger.Send(IPval, timeout, buffer, options);
                if (reply.Status == IPStatus.Success)
                {
                    NoCommCnt[pod] = 0;
                    return true;
                }
            }
            catch (Exception)
            {
                /* Address can't be resolved - Ping can't do anything with it */
                return false;
            }
            finally
            {
                pinger.Dispose();
            }

            return false;
        }

        /// <summary>
        /// Toggles pod index 0 between running and stopped; the 2 second timer also calls it to
        /// restart or stop sessions. While the pod is flagged UnableToComm it returns before
        /// changing anything. Stopping zeros the elapsed time and relabels the button Start, and
        /// starting relabels it Reset in red and leaves the counting to OnTimedEvent2.
        /// POD2start_Click to POD8start_Click do the same for indices 1 to 7.
        /// </summary>
        private void POD1start_Click(object sender, RoutedEventArgs e)
        {
            Button ThisButton;

            if (UnableToComm[0] == true)
                return;

            // The sender must be a Button; the timer calls pass StartDuration_1.
            ThisButton = (Button)sender;
            if (started[0] == true)
            {
                ThisButton.Content = "Start";
                ThisButton.Foreground = Brushes.Black;
                Timer[0] = 0;
                started[0] = false;
            }
            else
            {
                ThisButton.Content = "Reset";
                ThisButton.Foreground = Brushes.Red;
                started[0] = true;
            }
        }

        private void POD2start_Click(object sender, RoutedEventArgs e)
        {
            Button ThisButton;

            if (UnableToComm[1] == true)
                return;

            ThisButton = (Button)sender;
            if (started[1] == true)
            {
                ThisButton.Content = "Start";
                ThisButton.Foreground = Brushes.Black;
                Timer[1] = 0;
                started[1] = false;
            }
            else
            {
                ThisButton.Content = "Reset";
                ThisButton.Foreground = Brushes.Red;
                started[1] = true;
            }
        }

        private void POD3start_Click(object sender, RoutedEventArgs e)
        {
            Button ThisButton;
            if (UnableToComm[2] == true)
                return;

            ThisButton = (Button)sender;
            if (started[2] == true)
            {
                ThisButton.Content = "Start";
                ThisButton.Foreground = Brushes.Black;
                Timer[2] = 0;
                started[2] = false;
            }
            else
            {
                ThisButton.Content = "Reset";
                ThisButton.Foreground = Brushes.Red;
                started[2] = true;
            }
        }

        private void POD4start_Click(object sender, RoutedEventArgs e)
        {
            Button ThisButton;

            if (UnableToComm[3] == true)
                return;

            ThisButton = (Button)sender;
            if (started[3] == true)
            {
                ThisButton.Content = "Start";
                ThisButton.Foreground = Brushes.Black;
                Timer[3] = 0;
                started[3] = false;
            }
            else
            {
                ThisButton.Content = "Reset";
                ThisButton.Foreground = Brushes.Red;
                started[3] = true;
            }
        }

        private void POD5start_Click(object sender, RoutedEventArgs e)
        {
            Button ThisButton;

            if (UnableToComm[4] == true)
                return;

            ThisButton = (Button)sender;
            if (started[4] == true)
            {
                ThisButton.Content = "Start";
                ThisButton.Foreground = Brushes.Black;
                Timer[4] = 0;
                started[4] = false;
            }
            else
            {
                ThisButton.Content = "Reset";
                ThisButton.Foreground = Brushes.Red;
                started[4] = true;
            }
        }

        private void POD6start_Click(object sender, RoutedEventArgs e)
        {
            Button ThisButton;

            if (UnableToComm[5] == true)
                return;

            ThisButton = (Button)sender;
            if (started[5] == true)
            {
                ThisButton.Content = "Start";
                ThisButton.Foreground = Brushes.Black;
                Timer[5] = 0;
                started[5] = false;
            }
            else
            {
                ThisButton.Content = "Reset";
                ThisButton.Foreground = Brushes.Red;
                started[5] = true;
            }
        }

        private void POD7start_Click(object sender, RoutedEventArgs e)
        {
            Button ThisButton;

            if (UnableToComm[6] == true)
                return;

            ThisButton = (Button)sender;
            if (started[6] == true)
            {
                ThisButton.Content = "Start";
                ThisButton.Foreground = Brushes.Black;
                Timer[6] = 0;
                started[6] = false;
            }
            else
            {
                ThisButton.Content = "Reset";
                ThisButton.Foreground = Brushes.Red;
                started[6] = true;
            }
        }

        private void POD8start_Click(object sender, RoutedEventArgs e)
        {
            Button ThisButton;

            if (UnableToComm[7] == true)
                return;

            ThisButton = (Button)sender;
            if (started[7] == true)
            {
                ThisButton.Content = "Start";
                ThisButton.Foreground = Brushes.Black;
                Timer[7] = 0;
                started[7] = false;
            }
            else
            {
                ThisButton.Content = "Reset";
                ThisButton.Foreground = Brushes.Red;
                started[7] = true;
            }
        }

        /// <summary>
        /// Toggles the Audio readout that OnTimedEvent1 turns into relay2 on the next tick; any
        /// text other than OFF, including one reported by the pod, becomes OFF. The other seven
        /// handlers do the same for their pods.
        /// </summary>
        private void Audio_Click_1(object sender, RoutedEventArgs e)
        {
            if (R2Val_1.Text == "OFF")
                R2Val_1.Text = "ON";
            else
                R2Val_1.Text = "OFF";
        }

        private void Audio_Click_2(object sender, RoutedEventArgs e)
        {
            if (R2Val_2.Text == "OFF")
                R2Val_2.Text = "ON";
            else
                R2Val_2.Text = "OFF";
        }

        private void Audio_Click_3(object sender, RoutedEventArgs e)
        {
            if (R2Val_3.Text == "OFF")
                R2Val_3.Text = "ON";
            else
                R2Val_3.Text = "OFF";
        }

        private void Audio_Click_4(object sender, RoutedEventArgs e)
        {
            if (R2Val_4.Text == "OFF")
                R2Val_4.Text = "ON";
            else
                R2Val_4.Text = "OFF";
        }

        private void Audio_Click_5(object sender, RoutedEventArgs e)
        {
            if (R2Val_5.Text == "OFF")
                R2Val_5.Text = "ON";
            else
                R2Val_5.Text = "OFF";
        }

        private void Audio_Click_6(object sender, RoutedEventArgs e)
        {
            if (R2Val_6.Text == "OFF")
                R2Val_6.Text = "ON";
            else
                R2Val_6.Text = "OFF";
        }

        private void Audio_Click_7(object sender, RoutedEventArgs e)
        {
            if (R2Val_7.Text == "OFF")
                R2Val_7.Text = "ON";
            else
                R2Val_7.Text = "OFF";
        }

        private void Audio_Click_8(object sender, RoutedEventArgs e)
        {
            if (R2Val_8.Text == "OFF")
                R2Val_8.Text = "ON";
            else
                R2Val_8.Text = "OFF";
        }

        private void R2Val_3_TextChanged(object sender, TextChangedEventArgs e)
        {

        }

        /* Registry stuff for Time minutes and IP Addresses */
        public int SetRegDuration(int time, int num)
        {
            // Stores a session length in minutes as a DWORD named Duration plus the pod index,
            // replaces anything outside 30 to 270 with 90, and returns the value stored. For pod 2
            // and 0 minutes, Duration2 is written as 90.
            if (time > 270 || time < 30)
                time = 90;
            Registry.SetValue("HKEY_CURRENT_USER\\Software\\PodControl", "Duration" + num, time, RegistryValueKind.DWord);

            return time;
        }

        public string SetRegIP(string ip, int num)
        {
            IPAddress ipo = null;
            string sDef;

            if (ip != "0.0.0.0" && ip != "")
            {
                try
                {
                    IPAddress.TryParse(ip, out ipo);
                }
                catch (Exception)
                {
                    return "0.0.0.0";
                }
            }

            if (ipo != null || ip == "0.0.0.0")
            {
                if (ip != "0.0.0.0")
                    sDef = ipo.ToString();
                else
                    sDef = "0.0.0.0";
                Registry.SetValue("HKEY_CURRENT_USER\\Software\\PodControl", "IPAddress" + num, sDef);
                IP_Error("", num);
                return sDef;
            }
            else
                return "0.0.0.0";
        }

        /// <summary>
        /// Reads another pod's box. Empty or partly typed text gives null, which equals no address.
        /// </summary>
        private static IPAddress ParseBoxIP(string text)
        {
            IPAddress ipo;

            if (IPAddress.TryParse(text, out ipo))
                return ipo;
            return null;
        }

        /// <summary>
        /// Compares the address with the parsed text of the other seven boxes, so an address typed
        /// but not yet applied in another box still counts as a clash. Boxes whose text does not
        /// parse never match. num picks which box is left out, and any value other than 0 to 6
        /// leaves out the eighth.
        /// </summary>
        public bool IsIPUsed(IPAddress iptest, int num)
        {
            if (num == 0)
            {
                if (iptest.Equals(ParseBoxIP(IPAddress2.Text))) return true;
                if (iptest.Equals(ParseBoxIP(IPAddress3.Text))) return true;
                if (iptest.Equals(ParseBoxIP(IPAddress4.Text))) return true;
                if (iptest.Equals(ParseBoxIP(IPAddress5.Text))) return true;
                if (iptest.Equals(ParseBoxIP(IPAddress6.Text))) return true;
                if (iptest.Equals(ParseBoxIP(IPAddress7.Text))) return true;
                if (iptest.Equals(ParseBoxIP(IPAddress8.Text))) return true;
            }
            else if (num == 1)
            {
                if (iptest.Equals(ParseBoxIP(IPAddress1.Text))) return true;
                if (iptest.Equals(ParseBoxIP(IPAddress3.Text))) return true;
                if (iptest.Equals(ParseBoxIP(IPAddress4.Text))) return true;
                if (iptest.Equals(ParseBoxIP(IPAddress5.Text))) return true;
                if (iptest.Equals(ParseBoxIP(IPAddress6.Text))) return true;
                if (iptest.Equals(ParseBoxIP(IPAddress7.Text))) return true;
                if (iptest.Equals(ParseBoxIP(IPAddress8.Text))) return true;
            }
            else if (num == 2)
            {
                if (iptest.Equals(ParseBoxIP(IPAddress2.Text))) return true;
                if (iptest.Equals(ParseBoxIP(IPAddress1.Text))) return true;
                if (iptest.Equals(ParseBoxIP(IPAddress4.Text))) return true;
                if (iptest.Equals(ParseBoxIP(IPAddress5.Text))) return true;
                if (iptest.Equals(ParseBoxIP(IPAddress6.Text))) return true;
                if (iptest.Equals(ParseBoxIP(IPAddress7.Text))) return true;
                if (iptest.Equals(ParseBoxIP(IPAddress8.Text))) return true;
            }
            else if (num == 3)
            {
                if (iptest.Equals(ParseBoxIP(IPAddress2.Text))) return true;
                if (iptest.Equals(ParseBoxIP(IPAddress3.Text))) return true;
                if (iptest.Equals(ParseBoxIP(IPAddress1.Text))) return true;
                if (iptest.Equals(ParseBoxIP(IPAddress5.Text))) return true;
                if (iptest.Equals(ParseBoxIP(IPAddress6.Text))) return true;
                if (iptest.Equals(ParseBoxIP(IPAddress7.Text))) return true;
                if (iptest.Equals(ParseBoxIP(IPAddress8.Text))) return true;
            }
            else if (num == 4)
            {
                if (iptest.Equals(ParseBoxIP(IPAddress1.Text))) return true;
                if (iptest.Equals(ParseBoxIP(IPAddress2.Text))) return true;
                if (iptest.Equals(ParseBoxIP(IPAddress3.Text))) return true;
                if (iptest.Equals(ParseBoxIP(IPAddress4.Text))) return true;
                if (iptest.Equals(ParseBoxIP(IPAddress6.Text))) return true;
                if (iptest.Equals(ParseBoxIP(IPAddress7.Text))) return true;
                if (iptest.Equals(ParseBoxIP(IPAddress8.Text))) return true;
            }
            else if (num == 5)
            {
                if (iptest.Equals(ParseBoxIP(IPAddress1.Text))) return true;
                if (iptest.Equals(ParseBoxIP(IPAddress2.Text))) return true;
                if (iptest.Equals(ParseBoxIP(IPAddress3.Text))) return true;
                if (iptest.Equals(ParseBoxIP(IPAddress4.Text))) return true;
                if (iptest.Equals(ParseBoxIP(IPAddress5.Text))) return true;
                if (iptest.Equals(ParseBoxIP(IPAddress7.Text))) return true;
                if (iptest.Equals(ParseBoxIP(IPAddress8.Text))) return true;
            }

            else if (num == 6)
            {
                if (iptest.Equals(ParseBoxIP(IPAddress1.Text))) return true;
                if (iptest.Equals(ParseBoxIP(IPAddress2.Text))) return true;
                if (iptest.Equals(ParseBoxIP(IPAddress3.Text))) return true;
                if (iptest.Equals(ParseBoxIP(IPAddress4.Text))) return true;
                if (iptest.Equals(ParseBoxIP(IPAddress5.Text))) return true;
                if (iptest.Equals(ParseBoxIP(IPAddress6.Text))) return true;
                if (iptest.Equals(ParseBoxIP(IPAddress8.Text))) return true;
            }
            else
            {
                if (iptest.Equals(ParseBoxIP(IPAddress1.Text))) return true;
                if (iptest.Equals(ParseBoxIP(IPAddress2.Text))) return true;
                if (iptest.Equals(ParseBoxIP(IPAddress3.Text))) return true;
                if (iptest.Equals(ParseBoxIP(IPAddress4.Text))) return true;
                if (iptest.Equals(ParseBoxIP(IPAddress5.Text))) return true;
                if (iptest.Equals(ParseBoxIP(IPAddress6.Text))) return true;
                if (iptest.Equals(ParseBoxIP(IPAddress7.Text))) return true;
            }
            return false;
        }

        /// <summary>
        /// Reads the stored minutes for a pod; a missing value gives the default -1, which the
        /// constructor's range check replaces with 90.
        /// </summary>
        public int GetRegDuration(int num)
        {
            return (int)Registry.GetValue("HKEY_CURRENT_USER\\Software\\PodControl", "Duration" + num, -1);
        }

        /// <summary>
        /// Returns the stored address text for a pod, or null when the value is missing; the
        /// constructor checks pods 0 and 4 for null to decide whether to write defaults.
        /// </summary>
        public string GetRegIP(int num)
        {
            object ipo;

            ipo = Registry.GetValue("HKEY_CURRENT_USER\\Software\\PodControl", "IPAddress" + num, null);

            if (ipo == null)
                return null;

            return (ipo.ToString());
        }

        /// <summary>
        /// Maps a duration label to minutes, for example 1.25 Hours to 75 and 4.50 Hours to 270; an
        /// unrecognized label gives 0. SetDurationLable is the reverse mapping.
        /// </summary>
        private int GetCurrentTimeout(string s)
        {
            if (s == "30 Minutes")
                return 30;
            else if (s == "45 Minutes")
                return 45;
            else if (s == "60 Minutes")
                return 60;
            else if (s == "1.25 Hours")
                return 75;
            else if (s == "1.50 Hours")
                return 90;
            else if (s == "1.75 Hours")
                return 105;
            else if (s == "2.00 Hours")
                return 120;
            else if (s == "2.50 Hours")
                return 150;
            else if (s == "3.00 Hours")
                return 180;
            else if (s == "4.50 Hours")
                return 270;

            return 0;
        }

        /// <summary>
        /// Maps minutes back to the list label; any value other than the ten listed ones gives
        /// null.
        /// </summary>
        private string SetDurationLable(int to)
        {
            if (to == 30)
                return "30 Minutes";
            else if (to == 45)
                return "45 Minutes";
            else if (to == 60)
                return "60 Minutes";
            else if (to == 75)
                return "1.25 Hours";
            else if (to == 90)
                return "1.50 Hours";

            else if (to == 105)
                return "1.75 Hours";

            else if (to == 120)
                return "2.00 Hours";

            else if (to == 150)
                return "2.50 Hours";

            else if (to == 180)
                return "3.00 Hours";

            else if (to == 270)
                return "4.50 Hours";

            return null;
        }

        /// <summary>
        /// Points the current-widget fields at one pod's controls, index 0 to the controls numbered
        /// 1 through index 7 to those numbered 8, and any other value to pod 1's set. The choice is
        /// made from the field pod, not the Pod parameter, so every caller passes pod itself.
        /// </summary>
        private void setupGUI(int Pod)
        {
            if (pod == 7)
            {
                ThisStart = StartDuration_8;
                ThisIP = IPAddress8;
                ThisTime = ShowTime8;
                ThisSelection = DurationSelection_8;
                R1Val = R1Val_8;
                R2Val = R2Val_8;
                T = T8;
            }
            else if (pod == 6)
            {
                ThisStart = StartDuration_7;
                ThisIP = IPAddress7;
                ThisTime = ShowTime7;
                ThisSelection = DurationSelection_7;
                R1Val = R1Val_7;
                R2Val = R2Val_7;
                T = T7;
            }
            else if (pod == 5)
            {
                ThisStart = StartDuration_6;
                ThisIP = IPAddress6;
                ThisTime = ShowTime6;
                ThisSelection = DurationSelection_6;
                R1Val = R1Val_6;
                R2Val = R2Val_6;
                T = T6;
            }

            else if (pod == 4)
            {
                ThisStart = StartDuration_5;
                ThisIP = IPAddress5;
                ThisTime = ShowTime5;
                ThisSelection = DurationSelection_5;
                R1Val = R1Val_5;
                R2Val = R2Val_5;
                T = T5;
            }
            else if (pod == 3)
            {
                ThisStart = StartDuration_4;
                ThisIP = IPAddress4;
                ThisTime = ShowTime4;
                ThisSelection = DurationSelection_4;
                R1Val = R1Val_4;
                R2Val = R2Val_4;
                T = T4;
            }
            else if (pod == 2)
            {
                ThisStart = StartDuration_3;
                ThisIP = IPAddress3;
                ThisTime = ShowTime3;
                ThisSelection = DurationSelection_3;
                R1Val = R1Val_3;
                R2Val = R2Val_3;
                T = T3;
            }
            else if (pod == 1)
            {
                ThisStart = StartDuration_2;
                ThisIP = IPAddress2;
                ThisTime = ShowTime2;
                ThisSelection = DurationSelection_2;
                R1Val = R1Val_2;
                R2Val = R2Val_2;
                T = T2;
            }
            else
            {
                ThisStart = StartDuration_1;
                ThisIP = IPAddress1;
                ThisTime = ShowTime1;
                ThisSelection = DurationSelection_1;
                R1Val = R1Val_1;
                R2Val = R2Val_1;
                T = T1;
            }
        }

        /* Systems and Help Menu items */
        private void ExitButton_Click_1(object sender, RoutedEventArgs e)
        {
            // After confirmation, sends both relays off to each pod whose box holds an address and
            // which is not flagged UnableToComm, and then ends the process. These requests use the
            // box text, which may differ from IPtoUse when an edit was not applied.
            String message = "Do you Really want to Quit?";
            String caption = "Warning";
            Forms.MessageBoxButtons buttons = Forms.MessageBoxButtons.YesNo;
            Forms.DialogResult result;

            result = Forms.MessageBox.Show(message, caption, buttons);
            if (result == Forms.DialogResult.Yes)
            {
                WebGet wb = new WebGet();
                if (UnableToComm[0] == false && IPAddress1.Text != "" && IPAddress1.Text != "0.0.0.0")
                {
                    wb.GetURLData(IPAddress1.Text, '0', '0');
                }
                if (UnableToComm[1] == false && IPAddress2.Text != "" && IPAddress2.Text != "0.0.0.0")
                {
                    wb.GetURLData(IPAddress2.Text, '0', '0');
                }
                if (UnableToComm[2] == false && IPAddress3.Text != "" && IPAddress3.Text != "0.0.0.0")
                {
                    wb.GetURLData(IPAddress3.Text, '0', '0');
                }
                if (UnableToComm[3] == false && IPAddress4.Text != "" && IPAddress4.Text != "0.0.0.0")
                {
                    wb.GetURLData(IPAddress4.Text, '0', '0');
                }
                if (UnableToComm[4] == false && IPAddress5.Text != "" && IPAddress5.Text != "0.0.0.0")
                {
                    wb.GetURLData(IPAddress5.Text, '0', '0');
                }
                if (UnableToComm[5] == false && IPAddress6.Text != "" && IPAddress6.Text != "0.0.0.0")
                {
                    wb.GetURLData(IPAddress6.Text, '0', '0');
                }
                if (UnableToComm[6] == false && IPAddress7.Text != "" && IPAddress7.Text != "0.0.0.0")
                {
                    wb.GetURLData(IPAddress7.Text, '0', '0');
                }
                if (UnableToComm[7] == false && IPAddress8.Text != "" && IPAddress8.Text != "0.0.0.0")
                {
                    wb.GetURLData(IPAddress8.Text, '0', '0');
                }

                Forms.Application.Exit();
                System.Environment.Exit(1);
            }
            return;
        }

        private void About_Click_1(object sender, RoutedEventArgs e)
        {
            AboutBox aboutWindow = new AboutBox();
            aboutWindow.ShowDialog();
        }

        private void Help_Click_1(object sender, RoutedEventArgs e)
        {
            HelpForm helpWindow = new HelpForm();
            helpWindow.ShowDialog();
        }

        private void FloatAllButton_Click_1(object sender, RoutedEventArgs e)
        {
            // OnTimedEvent1 acts on SharedFlags.AllFloating and AllReset on its next tick, and
            // dispatcher timers keep firing while a modal dialog is open.
            FloatAllForm floatWindow = new FloatAllForm();
            floatWindow.ShowDialog();
        }

        private void TestMode_Click_1(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Blue text marks an edited address not yet applied with its set button; the handlers for
        /// the other seven boxes do the same.
        /// </summary>
        private void IP1Changed(object sender, TextChangedEventArgs e)
        {
            IPAddress1.Foreground = Brushes.Blue;
        }
        private void IP2Changed(object sender, TextChangedEventArgs e)
        {
            IPAddress2.Foreground = Brushes.Blue;
        }

        private void IP3Changed(object sender, TextChangedEventArgs e)
        {
            IPAddress3.Foreground = Brushes.Blue;
        }

        private void IP4Changed(object sender, TextChangedEventArgs e)
        {
            IPAddress4.Foreground = Brushes.Blue;
        }

        private void IP5Changed(object sender, TextChangedEventArgs e)
        {
            IPAddress5.Foreground = Brushes.Blue;
        }

        private void IP6Changed(object sender, TextChangedEventArgs e)
        {
            IPAddress6.Foreground = Brushes.Blue;
        }

        private void IP7Changed(object sender, TextChangedEventArgs e)
        {
            IPAddress7.Foreground = Brushes.Blue;
        }

        private void IP8Changed(object sender, TextChangedEventArgs e)
        {
            IPAddress8.Foreground = Brushes.Blue;
        }

        private void ScrollBar_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {

        }
    }
}
