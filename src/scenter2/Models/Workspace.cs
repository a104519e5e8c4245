/*
 * Minimal workspace identity holding only an id and a label.
 */
namespace scenter2.Models;

public class Workspace
{
    public string Id { get; set; }
    public string Label { get; set; }
}
