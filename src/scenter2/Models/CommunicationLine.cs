/*
 * Records one sent or received line with its timestamp, description and colored text segments, and
 * builds a WinUI Span from those segments for display.
 */
using Microsoft.UI.Xaml.Documents;
using Microsoft.UI.Xaml.Media;
using scenter2.Features;
using System;
using System.Collections.Generic;

namespace scenter2.Models;

public class CommunicationLine()
{
    public DateTime Timestamp { get; set; }
    public bool Sent { get; set; }
    public List<FormattedTextSegment> Segments { get; set; } = new List<FormattedTextSegment>();
    public string Description { get; set; } = string.Empty;

    public Span InlineSpan
    {
        // Builds a new Span on every read, adding one Run per segment in list order with a brush
        // of that segment's color, so an empty Segments list yields an empty Span.
        get
        {
            var xr = new Span();
            foreach(var seg in Segments)
            {
                xr.Inlines.Add(new Run()
                {
                    Text = seg.Text,
                    Foreground = new SolidColorBrush(seg.Color),
                });
            }
            return xr;
        }
    }
}
