/*
 * Holds app-wide static settings and computes a character's star cap from saved data and the role
 * table.
 */
using UnityEngine;

public class Global : MonoBehaviour
{
    public static string LocalPath = "En/"; // 기본은 영어. 다른 언어 추가될 때 마다 추가.
    public static string sVersion = "Ver 1.0";
    public static Camera TheCamera;
    
    public static bool bLite = false;
    
    public static bool showGiftPack ;
    
    /// <summary>
    /// Adds the saved mobileStar to the role's up_point. Only when a star-plus record exists are
    /// its list_map entries added and the sum capped at max_point. Example: 3 + 2 = 5, and 4
    /// entries give min(9, 7) = 7 when max_point is 7.
    /// </summary>
    public static int GetCharacterMaxStar( int characterID )
    {
        int maxStar = SAVEDATA.data.mobileStar;
        var role = PLAYERROLEINFO.GetData( characterID );
        maxStar += role.up_point;
        
        var plus = SAVEDATA.GetRoleStarPlus( characterID );
        if( plus != null )
            maxStar = Mathf.Min( maxStar + plus.list_map.Count, role.max_point );
        
        return maxStar;
    }
}
