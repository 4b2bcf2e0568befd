/*
 * Loads the reward table once from a comma-separated text file into a static list and looks
 * rewards up by id.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class C_REWARDINFO
{
    public int id ;
    public int mat;
    public int pic ;
    public EM_REWARDTYPE type ;
    
    static public List<C_REWARDINFO> list = new List<C_REWARDINFO>() ;
    static public bool bRead ;
    public static void Read()
    {
        // bRead is set only after a full pass, so a second call does not add duplicate rows.
        if ( bRead ) return ;

        string[] list_line = TxtReader.Read( "GameText/common/", "Reward", (TxtReader.ReaderType)MyGameSetting.Read_Type ) ; //txt 읽어옴

        for ( int i = 0 ; i < list_line.Length ; ++ i )
        {
            // An empty line ends the table; rows after it are never read.
            if ( list_line[i].Length <= 0 )
                break ;

            string[] rowdata = list_line[ i ].Split( ',' ) ;
            C_REWARDINFO info = new C_REWARDINFO() ;
            int number = 0 ;
            info.id = int.Parse( rowdata[number ++] ) ;
            info.mat = int.Parse( rowdata[number ++] ) ;
            info.pic = int.Parse( rowdata[number++] );
            // The fourth column is cast straight to EM_REWARDTYPE without a range check.
            info.type = ( EM_REWARDTYPE )int.Parse( rowdata[number ++] ) ;
            
            list.Add( info ) ;
        }
        
        bRead = true ;

    }
    
    /// <summary>
    /// Linear search by id; returns the first match, or logs a warning and returns null, so callers
    /// must handle null.
    /// </summary>
    static public C_REWARDINFO GetData( int id ) 
    {
        for ( int i = 0 ; i < list.Count ; i ++ )
        {
            if ( list[i].id == id )  return list[i] ;
        }
        Debug.LogWarning( "*C_REWARDINFO GetData warning : " + id + " doesn't exist" ) ;
        return null ;
    }
}
