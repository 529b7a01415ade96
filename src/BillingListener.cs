/// <summary>
/// Marks the receiver of store-billing events; the billing plug-in in use takes no listener, so it has no
/// members.
/// </summary>
public interface BillingListener
{
}
