/*
 * Checks the widget by raising the plug-in's mouse, click and media-end events on a started page.
 * It then reads back the page's mode, its cover's opacity, which tones play, which strings are
 * checked and the browser window's last call. xUnit builds a new instance for each test, so each
 * test gets its own App and Page.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using Xunit;

namespace GuitarTunerWidget.Tests
{
    // One class, so the tests run one after another: the stand-in's browser window and dispatcher are shared.
    public class WidgetTests
    {
        private readonly App app = new App();
        private readonly Page page;

        public WidgetTests()
        {
            this.app.RaiseStartup();
            this.page = (Page)this.app.RootVisual;
        }

        /// <summary>
        /// 1 while the page is covered and 0 once the mouse has entered, as the tests below expect.
        /// </summary>
        private double Cover => ((UIElement)this.page.FindName("layoutCover")).Opacity;

        private RadioButton String(string label)
        {
            // Single throws, failing the test, when no radio button or more than one has this
            // label.
            return this.page.RadioMediaDic.Keys.Single(r => (string)r.Content == label);
        }

        // The Sources of the playing tones; each must be a file in the build output.
        private string[] Playing()
        {
            // Sources come in RadioMediaDic's order, which the start test pins as strings 6 down
            // to 1. Hence 5a comes before 4d, although 4 was hovered first.
            string[] sources = this.page.RadioMediaDic.Values.Where(m => m.CurrentState == MediaElementState.Playing)
                .Select(m => m.Source.OriginalString).ToArray();
            // Each source must be a file under the test output folder; the source is the failure
            // message.
            Assert.All(sources, s => Assert.True(File.Exists(Path.Combine(AppContext.BaseDirectory, s)), s));
            return sources;
        }

        private void EndAll()
        {
            foreach (MediaElement sound in this.page.RadioMediaDic.Values)
            {
                sound.RaiseMediaEnded();
            }
        }

        [Fact]
        public void StartPairsEachStringWithItsToneUnderTheCover()
        {
            Assert.Equal(new[] { "6 Sound/6e.mp3", "5 Sound/5a.mp3", "4 Sound/4d.mp3", "3 Sound/3g.mp3", "2 Sound/2b.mp3", "1 Sound/1e.mp3" },
                this.page.RadioMediaDic.Select(p => p.Key.Content + " " + p.Value.Source.OriginalString));
            Assert.Equal(1, this.Cover);
            Assert.Equal(Page.Modes.None, this.page.Mode);
        }

        [Fact]
        public void EnteringUncoversAndLeavingResetsEverything()
        {
            this.page.RaiseMouseEnter();
            Assert.Equal(0, this.Cover);
            // A radio button only ever sets itself checked, so a second click leaves string 3
            // checked.
            this.String("3").RaiseClick();
            this.String("3").RaiseClick();
            Assert.True(this.String("3").IsChecked);

            this.page.RaiseMouseLeave();
            Assert.Equal(1, this.Cover);
            Assert.Equal(Page.Modes.None, this.page.Mode);
            Assert.Empty(this.Playing());
            Assert.DoesNotContain(this.page.RadioMediaDic.Keys, r => r.IsChecked == true);
        }

        [Fact]
        public void HoveringStringsPlaysEachOnce()
        {
            this.String("4").RaiseMouseEnter();
            Assert.Equal(Page.Modes.Instant, this.page.Mode);
            Assert.Equal(new[] { "Sound/4d.mp3" }, this.Playing());
            this.String("5").RaiseMouseEnter();
            Assert.Equal(new[] { "Sound/5a.mp3", "Sound/4d.mp3" }, this.Playing());

            this.EndAll();
            Assert.Empty(this.Playing());
        }

        [Fact]
        public void ClickingAStringLoopsItUntilAnotherIsHovered()
        {
            this.String("4").RaiseMouseEnter();
            this.String("5").RaiseClick();
            Assert.Equal(Page.Modes.Permanent, this.page.Mode);
            Assert.Equal(new[] { "Sound/5a.mp3" }, this.Playing());
            // A clicked string's tone is playing again after its end, so it loops.
            this.EndAll();
            Assert.Equal(new[] { "Sound/5a.mp3" }, this.Playing());

            // Hovering the looping string keeps Permanent; hovering another string switches to
            // Instant and leaves only that tone playing.
            this.String("5").RaiseMouseEnter();
            Assert.Equal(Page.Modes.Permanent, this.page.Mode);
            this.String("2").RaiseMouseEnter();
            Assert.Equal(Page.Modes.Instant, this.page.Mode);
            Assert.Equal(new[] { "Sound/2b.mp3" }, this.Playing());
        }

        [Fact]
        public void DropDTunesTheSixthStringDownAndBack()
        {
            var drop = (CheckBox)this.page.FindName("check6d");
            drop.RaiseClick();
            this.String("6").RaiseMouseEnter();
            Assert.Equal(new[] { "Sound/6d.mp3" }, this.Playing());

            drop.RaiseClick();
            this.String("6").RaiseMouseEnter();
            Assert.Equal(new[] { "Sound/6e.mp3" }, this.Playing());
        }

        [Theory]
        [InlineData("buttonVisit", "Navigate http://tuner.example/2971 _blank")]
        [InlineData("buttonShare", "Navigate mailto:?subject=Guitar%20Tuner&body=http://tuner.example/2971 _self")]
        public void ButtonsHandOnTheTunersPage(string button, string call)
        {
            ((ButtonBase)this.page.FindName(button)).RaiseClick();
            Assert.Equal(call, HtmlPage.Window.LastCall);
        }

        [Fact]
        public void AnEscapedExceptionIsThrownInThePageWithItsQuotesAndLineBreaksEscaped()
        {
            // True means a handler marked the exception handled. The expected Eval has the double
            // quotes turned into single ones and the CR LF pair written as a backslash and n.
            Assert.True(this.app.RaiseUnhandledException(new Exception("say \"A\"\r\nthen\nB")));
            // Runs the work that the handler queued with BeginInvoke before LastCall is read.
            Deployment.Current.Dispatcher.RunQueue();
            Assert.Equal("Eval throw new Error(\"Unhandled Error in Silverlight 2 Application say 'A'\\nthen\nB\");", HtmlPage.Window.LastCall);

            // The test passes as long as neither handling an exception whose Message throws nor
            // running the queue lets an exception out.
            this.app.RaiseUnhandledException(new UnreadableException());
            Deployment.Current.Dispatcher.RunQueue();
        }

        private class UnreadableException : Exception
        {
            public override string Message => throw new InvalidOperationException();
        }
    }
}
