/*
 * Static event hub where other code subscribes to these events and calls the matching Send method
 * to raise one, with no instance needed. Only XPRewardEquip carries data, the category string
 * passed through as given.
 */
using UnityEngine;

public class UIEvents
{
    public delegate void GameEvent();
    public delegate void XPRewardEquipEvent(string category);
    
    /// <summary>
    /// Static events keep their handlers until removed with -=, so subscribers should detach
    /// themselves.
    /// </summary>
    public static event GameEvent ItemEquipped;
    public static event GameEvent XPRewardClosed;
    public static event XPRewardEquipEvent XPRewardEquip;
    public static event GameEvent XPRewardOpened;
    public static event GameEvent GDPRPopupDisplayed;
    public static event GameEvent GDPRPopupClosed;

    public static void SendItemEquipped()
    {
        // Skipping the call when no handler is attached avoids invoking a null delegate, which
        // would throw.
        if (ItemEquipped != null )
            ItemEquipped();
    }

    public static void SendXPRewardClosed()
    {
        if (XPRewardClosed != null)
            XPRewardClosed();
    }
    
    public static void SendXPRewardEquip(string category)
    {
        if (XPRewardEquip != null)
            XPRewardEquip(category);
    }

    public static void SendXPRewardOpened()
    {
        if (XPRewardOpened != null)
            XPRewardOpened();
    }
    
    public static void SendGDPRPopupDisplayed()
    {
        if (GDPRPopupDisplayed != null)
            GDPRPopupDisplayed();
    }
    
    public static void SendGDPRPopupClosed()
    {
        if (GDPRPopupClosed != null)
            GDPRPopupClosed();
    }
}
