/*
 * Turns messages sent to and received from the product's controller into a timestamped,
 * colour-coded log shown two ways: a sorted collection of parsed lines and a plain-text transcript
 * from a bounded line buffer. Controller events call Append, which trims and parses the message on
 * the raising thread and writes the transcript line under a lock. It then hands the collection
 * insert and the DisplayText refresh to the dispatcher. The lock guards the buffer because it is
 * written from event threads and read inside dispatcher callbacks.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using CommunityToolkit.Mvvm.ComponentModel;
using scenter2.Helpers;
using scenter2.Models;
using scenter2.Services;
using scenter2.ViewModels;
using Microsoft.UI;

namespace scenter2.Features;

/// <summary>
/// One coloured run of text within a logged line, with optional tooltip and command data for the
/// view.
/// </summary>
public class FormattedTextSegment
{
    public string Text { get; set; } = string.Empty;
    public Windows.UI.Color Color { get; set; } = Colors.White;
    public string Tooltip { get; set; }
    public string HelpLink { get; set; }
    public ICommand Command { get; set; }
    public object CommandParameter { get; set; }
}



public sealed partial class CommunicationLogFeature : ProductFeatureBase, IDisposable
{
    private readonly object _gate = new();
    /// <summary>
    /// Capacity is read from the app settings once, when the feature is constructed.
    /// </summary>
    private readonly LineLogBuffer _buffer = new(AppSettingsViewModel.Instance.TerminalLineBufferSize);
    private readonly ObservableCollection<CommunicationLine> _lines = [];
    private readonly IDispatcherService _dispatcher;
    private readonly IErrorCodeService _errorService;
    private readonly AtManualFeature _manual;

    [ObservableProperty]
    private string displayText = string.Empty;

    public ReadOnlyObservableCollection<CommunicationLine> Lines { get; }
    
    public CommunicationLogFeature(ProductViewModel product, IDispatcherService dispatcher, IErrorCodeService errorService)
        : base(product)
    {
        _dispatcher = dispatcher;
        _manual = product.GetFeature<AtManualFeature>();
        Lines = new ReadOnlyObservableCollection<CommunicationLine>(_lines);
        Product.Controller.MessageReceived += OnMessageReceived;
        Product.Controller.MessageSent += OnMessageSent;
        _errorService = errorService;
    }

    public Task SendAsync(string message)
    {
        message = message.Trim('\r', '\n');

        return Product.Send(message);
    }

    private void OnMessageReceived(string msg) => Append(msg, false);
    private void OnMessageSent(string msg) => Append(msg, true);
    
    private void Append(string message, bool wasSent)
    {
        message = message.Trim('\r', '\n');

        var line = ParseLine(message, wasSent);

        lock (_gate)
        {
            // Sent lines get a "> " prefix in the transcript; received lines are stored as they
            // are.
            _buffer.AddLine(wasSent ? "> " + message : message);
        }

        // The collection and DisplayText change only on the dispatcher, and the transcript is read
        // under the lock so the snapshot includes every line added so far.
        _dispatcher.Enqueue(() =>
        {
            InsertSorted(line);
            string text;
            lock (_gate)
            {
                text = _buffer.ToString();
            }
            DisplayText = text;
        });
    }

    private void InsertSorted(CommunicationLine newLine)
    {
        int idx = 0;
        // Scans to the first line with a later timestamp, so lines with equal timestamps keep
        // arrival order. Example: with timestamps 1, 2, 2, 3, a new 2 gets idx 3 and lands before
        // the 3.
        while (idx < _lines.Count && _lines[idx].Timestamp <= newLine.Timestamp)
            idx++;
        _lines.Insert(idx, newLine);
    }
    
    /// <summary>
    /// The timestamp is taken here on the event thread, before dispatch, which is why lines are
    /// inserted by timestamp rather than appended. Branches are tried in order: sent, exact "OK",
    /// text starting with "ERROR", then any other received text.
    /// </summary>
    private CommunicationLine ParseLine(string message, bool wasSent)
    {
        // formatting
        var now = DateTime.Now;

        var segments = new List<FormattedTextSegment>();
        string description = string.Empty;

        if (wasSent)
        {
            var nakedMessage = _manual.GetBriefFromCommand(message);
            description = nakedMessage;
            segments.Add(new FormattedTextSegment
            {
                Text = message,
                Color = Colors.LightBlue,
                Tooltip = nakedMessage,
                CommandParameter = message
            });
        }
        else if (message == "OK")
        {
            segments.Add(new FormattedTextSegment
            {
                Text = message,
                Color = Colors.Green,
                Tooltip = "Success"
            });

            description = "Acknowledgement";
        }
        else if (message.StartsWith("ERROR"))
        {
            description = "Something went wrong";
            var tooltip = "Error";
            // For "ERROR: 5" the split gives "ERROR" and " 5", and code 5 is looked up under "AT".
            // A bare "ERROR", a non-numeric code or an undescribed code keeps the generic
            // description and the "Error" tooltip.
            var errCode = message.Split(":");
            if (errCode.Length > 1 && int.TryParse(errCode[1].Trim(), out var code) && _errorService.TryDescribe("AT", code, out var title, out _))
            {
                description = tooltip = title;   // the decoded text, also as the segment's tooltip
            }
            
            segments.Add(new FormattedTextSegment
            {
                Text = message,
                Color = Colors.Red,
                Tooltip = tooltip,
                
            });
        }
        else
        {
            // Received text is looked up by the part before the first colon, so "+ABC: 1,2" uses
            // "+ABC".
            var cmd = message.Split(':')[0];
            var nakedMessage = _manual.GetBriefFromCommand(cmd);
            description = nakedMessage;
            segments.Add(new FormattedTextSegment
            {
                Text = message,
                Color = Colors.LightYellow,
            });
        }

        return new CommunicationLine
        {
            Timestamp = now,
            Segments = segments,
            Description = description,
            Sent = wasSent,
        };
    }
    
    public void Clear()
    {
        // The view is cleared on the dispatcher, while the buffer is cleared at once under the
        // lock.
        _dispatcher.Enqueue(() =>
        {
            _lines.Clear();
            DisplayText = string.Empty;
        });

        lock (_gate)
        {
            _buffer.Clear();
        }
    }
    
    public override void Dispose()
    {
        Product.Controller.MessageReceived -= OnMessageReceived;
        Product.Controller.MessageSent -= OnMessageSent;    
        base.Dispose();
    }
}
