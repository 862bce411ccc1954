namespace ValviVik.CribMaster.BOL.Util
{
    /// <summary>
    /// The purchasing screen's task: review and authorize orders, check them, fix them, purchase,
    /// repurchase, return, receive repairs, source, standing orders, requests, work orders.
    /// </summary>
    public enum PurchaseActionType
    {
        Actions,
        Check,
        Authorize,
        Fix,
        ItemAmounts,
        Purchase,
        Repurchase,
        Return,
        ReturnSupplier,
        ReceiveRepair,
        ReworkSupplier,
        Sourcing,
        Standing,
        Request,
        WO
    }
}
