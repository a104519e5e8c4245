/*
 * Value-equality records for a port owner and for a lease handover between two owners.
 */
namespace scenter2.Coms
{
    public record PortOwner(string OwnerId, string OwnerDisplay);
    public sealed record LeaseToken(string PortName, PortOwner From, PortOwner To, PortMode Mode);
}
