/*
 * Lazily created shared instance with no state of its own; inst() returns the same object on every
 * call after the first.
 */
using UnityEngine;

public class  ShiBingInfo {

    public static ShiBingInfo shibinginfo;
    public ShiBingInfo()
    { }
   public static ShiBingInfo inst()
    {
        if (shibinginfo == null)
        {
            shibinginfo = new ShiBingInfo();
        }
        return shibinginfo;
    }
}
