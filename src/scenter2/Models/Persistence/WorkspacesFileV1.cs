/*
 * Serialization shapes for saved workspaces, nested as file, then workspaces, then products, then
 * widgets and user commands. They hold only data and enums stored as ints, with version 1 as the
 * file's format stamp.
 */
using scenter2.Models;
using scenter2.Models.Persistence;
using System;
using System.Collections.Generic;

namespace scenter2.Models.Persistence
{
    public sealed class WorkspacesFileV1
    {
        public const int CurrentVersion = 1;

        /// <summary>
        /// New instances are stamped with the current format, so a loaded value other than 1 came
        /// from the file.
        /// </summary>
        public int Version { get; set; } = CurrentVersion;

        public List<WorkspaceDto> Workspaces { get; set; } = new();

        public string SelectedWorkspaceId { get; set; }
    }

    public sealed class WorkspaceDto
    {
        /// <summary>
        /// A fresh GUID is made per instance, so a loaded workspace without an Id gets a new one.
        /// </summary>
        public string Id { get; set; } = Guid.NewGuid().ToString();
        public string Label { get; set; } = "Workspace 1";

        public List<ProductDto> Products { get; set; } = new();
    }

    public sealed class WidgetDto
    {
        public string Id { get; set; }
        public int Kind { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public int ZIndex { get; set; }
        public bool IsOpen { get; set; }

        public string Title { get; set; }
    }

    public sealed class UserCommandDto
    {
        public string Name { get; set; }
        public string Command { get; set; }
        public string Description { get; set; }
        public bool IsEnabled { get; set; }
    }


    public sealed class ProductDto
    {
        /// <summary>
        /// As with WorkspaceDto, a product without a stored Id receives a new random one.
        /// </summary>
        public string Id { get; set; } = Guid.NewGuid().ToString();

        public string LabeledName { get; set; } = "Product";     // UI label
        public string Name { get; set; } = "Product";            // display name
        public string GithubProductName { get; set; } = "Product";

        public string PortName { get; set; }
        public int BaudRate { get; set; }
        public int DataBits { get; set; }
        public int Parity { get; set; }
        public int StopBits { get; set; }
        public bool FlowControl { get; set; }
        public string SerialInfo { get; set; }
        public ProductCapabilities Capabilities { get; set; }

        public List<WidgetDto> Widgets { get; set; } = new();
        /// <summary>
        /// Unlike Widgets, this list has no initializer and may be null.
        /// </summary>
        public List<UserCommandDto> UserCommands { get; set; }
    }
}
