using UnityEngine;

public class  ShiBingInfo {

    public ShiBingInfo shibinginfo;
    public ShiBingInfo()
    { }
   public ShiBingInfo inst()
    {
        if (shibinginfo == null)
        {
            shibinginfo = new ShiBingInfo();
        }
        return shibinginfo;
    }
}
