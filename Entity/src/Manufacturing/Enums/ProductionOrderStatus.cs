namespace Entity.Manufacturing.Enums
{
    /// <summary>
    /// No explicit values, so Pending is 0 and the default; reordering renumbers members.
    /// </summary>
    public enum ProductionOrderStatus
    {
        Pending,    // waiting
        Approved,   // موافق عليه
        Cancelled   // ملغي
    }
}
