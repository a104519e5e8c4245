/*
 * Immutable group of command and URC descriptors shown in the command catalog.
 */
using System.Collections.Generic;
using scenter2.Models.Api;

namespace scenter2.Features;

public sealed record AtCommandGroup(
    string Name,
    IReadOnlyList<AtCommandDescriptor> Commands,
    IReadOnlyList<UrcDescriptor> Urcs);
