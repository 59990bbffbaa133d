// A short example that does the browser plug-in's part: it starts the widget as the plug-in does and turns each
// typed command into the mouse input the plug-in would raise, then prints the widget's state.
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using GuitarTunerWidget;

// Reads one command per line until input ends and raises the matching event on the page, on a
// string's radio button, on the drop-D box or on a named button. It then drains the dispatcher and
// prints the page's state. An exception from a command goes to the application's handlers and is
// rethrown, ending the program, only when none marks it handled.
var app = new App();
app.RaiseStartup();
var page = (Page)app.RootVisual;
var cover = (UIElement)page.FindName("layoutCover");
var drop = (CheckBox)page.FindName("check6d");
string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    string label = words.ElementAtOrDefault(1);
    // Null when the second word is missing or matches no radio button's content, which sends hover
    // and click to the "no string" case.
    RadioButton radio = page.RadioMediaDic.Keys.FirstOrDefault(r => (string)r.Content == label);
    try
    {
        switch (words.FirstOrDefault())
        {
            case "enter": page.RaiseMouseEnter(); break;
            case "leave": page.RaiseMouseLeave(); break;
            case "hover" when radio != null: radio.RaiseMouseEnter(); break;
            case "click" when radio != null: radio.RaiseClick(); break;
            case "hover":
            // Like the unknown-command case, continue skips the dispatcher run and the status
            // print.
            case "click": Console.WriteLine("no string " + label); continue;
            case "end":
                // ToList fixes the set first, so only the tones playing when the command arrives
                // are ended, even if a MediaEnded handler starts another.
                foreach (MediaElement sound in page.RadioMediaDic.Values.Where(Playing).ToList())
                {
                    sound.RaiseMediaEnded();
                }
                break;
            case "drop": drop.RaiseClick(); break;
            case "visit": ((ButtonBase)page.FindName("buttonVisit")).RaiseClick(); break;
            case "share": ((ButtonBase)page.FindName("buttonShare")).RaiseClick(); break;
            default: Console.WriteLine("unknown command: " + line); continue;
        }
    }
    catch (Exception exception)
    {
        if (!app.RaiseUnhandledException(exception))
        {
            throw;
        }
    }
    // Runs the work the page queued with BeginInvoke, so the printed state includes it.
    Deployment.Current.Dispatcher.RunQueue();
    Console.WriteLine("mode " + page.Mode + "; cover " + cover.Opacity
        + "; playing: " + string.Join(" ", page.RadioMediaDic.Values.Where(Playing).Select(m => m.Source.OriginalString))
        + "; checked: " + string.Join(" ", page.RadioMediaDic.Keys.Where(r => r.IsChecked == true).Select(r => r.Content))
        + "; drop D " + drop.IsChecked);
}

static bool Playing(MediaElement sound) => sound.CurrentState == MediaElementState.Playing;
