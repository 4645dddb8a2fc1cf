/*
 * Base for a store: Buy keeps the two callbacks, and a subclass reports the outcome through
 * Purchase or PurchaseFailed, which call whichever callbacks the latest Buy stored. Initialized
 * and InitializeFailed set the manager's inited flag through its static Instance, so a manager
 * must have woken first.
 */
using System;

/// <summary>
/// A store that PELLATORStoreManager drives; it keeps the callbacks of the purchase in progress.
/// </summary>
public abstract class PELLATORStoreBase
{
    protected bool isPurchasing;

    Action<PELLATORItemBase> onDone;
    Action<PELLATORItemBase> onFail;

    public abstract void Init(PELLATORItemBase[] items);

    public virtual void Buy(PELLATORItemBase item, Action<PELLATORItemBase> onDone, Action<PELLATORItemBase> onFail)
    {
        this.onDone = onDone;
        this.onFail = onFail;
    }

    protected void Purchase(PELLATORItemBase item)
    {
        if (onDone != null)
            onDone(item);
    }

    protected void PurchaseFailed(PELLATORItemBase item)
    {
        if (onFail != null)
            onFail(item);
    }

    protected void Initialized()
    {
        PELLATORStoreManager.Instance.inited = true;
    }

    protected void InitializeFailed()
    {
        PELLATORStoreManager.Instance.inited = false;
    }

    public abstract bool Restore();
}
