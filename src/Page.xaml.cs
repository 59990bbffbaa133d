/*
 * Plays a sound when the pointer enters or a user clicks one of the radio buttons, each paired by
 * position with a media element in a second panel. Hovering plays a sound once (Instant), and
 * clicking loops it through MediaEnded (Permanent). Changing mode stops all media and unchecks
 * every button, and leaving the page resets everything. The fields _mode, _currentSound and
 * _lastTouchedButton carry state between the mouse and media handlers.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace GuitarTunerWidget
{
    public partial class Page : UserControl
    {
        public Page()
        {
            InitializeComponent();

            Init();

            LinkEvents();

            BuildDic();
        }
        public enum Modes
        {
            None,
            /// <summary>
            /// 如果聲音還在播，馬上停止掉該聲音再重新播一次
            /// 如果聲音已經播完了，重新再播一次
            /// </summary>
            Instant,
            /// <summary>
            /// 如果聲音還在播，馬上停止掉該聲音再重新播一次
            /// 如果聲音已經播完了，重新再播一次
            /// </summary>
            Permanent
        };
        private Modes _mode;
        public Modes Mode
        {
            get { return _mode; }
            set
            {
                // Setting the same mode returns early, so repeated hovers or clicks within one
                // mode do not stop the sound that is playing.
                if (_mode == value)
                    return;
                StopAllSound();
                _mode = value;
            }
        }
        

        public Dictionary<RadioButton, MediaElement> RadioMediaDic = new Dictionary<RadioButton, MediaElement>();
        MediaElement _currentSound = null;

        RadioButton _lastTouchedButton = null;

        private void Init()
        {
            _lastTouchedButton = null;
            _currentSound = null;
            Mode = Modes.None;
        }
        private void LinkEvents()
        {
            this.MouseEnter += new MouseEventHandler(Page_MouseEnter);
            this.MouseLeave += new MouseEventHandler(Page_MouseLeave);
        }

        /// <summary>
        /// Pairs the i-th child of layoutRadio with the i-th child of layoutSound, so both panels
        /// must keep the same order and layoutRadio needs at least as many children.
        /// </summary>
        private void BuildDic()
        {
            for (int i = 0; i < this.layoutSound.Children.Count; i++)
            {
                RadioMediaDic.Add(this.layoutRadio.Children[i] as RadioButton, this.layoutSound.Children[i] as MediaElement);
            }
        }

        private void PlaySound(RadioButton radio)
        {
            if (!RadioMediaDic.ContainsKey(radio))
                return;
            _currentSound = RadioMediaDic[radio];
            PlayCurrentSound();
        }

        private void StopCurrentSound()
        {
            if (_currentSound == null)
                return;
            _currentSound.Stop();
        }
        private void PlayCurrentSound()
        {
            if (_currentSound == null)
                return;

            // Stopping first rewinds the element, so a sound already playing starts again from its
            // beginning.
            _currentSound.Stop();
            _currentSound.Play();
        }


        private void InitCurrentSound()
        {
            _currentSound = null;
        }



        private void StopAllSound()
        {
            foreach (RadioButton b in this.layoutRadio.Children)
                b.IsChecked = false;

            foreach (MediaElement sound in this.layoutSound.Children)
                sound.Stop();

            InitCurrentSound();
        }


        #region event

        private void Page_MouseLeave(object sender, MouseEventArgs e)
        {
            // Init sets Mode to None, which stops everything only if the mode differed; the
            // explicit StopAllSound below covers a mode that was already None.
            Init();

            VisualStateManager.GoToState(this, "Normal", false);
            
            StopAllSound();
        }

        private void Page_MouseEnter(object sender, MouseEventArgs e)
        {
            VisualStateManager.GoToState(this, "MouseOver", false);
        }

        #endregion

        private void RadioButton_Click(object sender, RoutedEventArgs e)
        {
            // Permanent makes Sound_MediaEnded replay the current sound, so a clicked string keeps
            // sounding until the mode changes or the pointer leaves.
            Mode = Modes.Permanent;
            PlaySound(sender as RadioButton);
            _lastTouchedButton = sender as RadioButton;
        }

        private void Sound_MediaEnded(object sender, RoutedEventArgs e)
        {
            if (Mode == Modes.Permanent)
            {
                PlayCurrentSound();
            }
        }

        private void RadioButton_MouseEnter(object sender, MouseEventArgs e)
        {
            // Entering a different button, e.g. after clicking B in Permanent mode, switches to
            // Instant, which unchecks B and stops its loop before the new sound plays once;
            // re-entering the last touched button keeps the mode.
            if (!object.ReferenceEquals(_lastTouchedButton, sender))
            {
                Mode = Modes.Instant;
            }
            PlaySound(sender as RadioButton);
            _lastTouchedButton = sender as RadioButton;

        }

        private void buttonVisit_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Browser.HtmlPage.Window.Navigate(new Uri("http://tuner.example/2971"), "_blank");
        }

        private void check6d_Click(object sender, RoutedEventArgs e)
        {
            // IsChecked is a nullable bool, so null counts as unchecked and selects the second
            // source.
            if (this.check6d.IsChecked == true)
            {
                sound1.Source = new Uri("Sound/6d.mp3", UriKind.Relative);
            }
            else
            {
                sound1.Source = new Uri("Sound/6e.mp3", UriKind.Relative);
            }            
        }

        private void buttonShare_Click(object sender, RoutedEventArgs e)
        {
            // Opens a mail draft in the same window with subject and body preset.
            System.Windows.Browser.HtmlPage.Window.Navigate(new Uri("mailto:?subject=Guitar%20Tuner&body=http://tuner.example/2971"), "_self");
        }
    }
}
