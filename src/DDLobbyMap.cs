/*
 * An empty MonoBehaviour: its constructor and Main do nothing.
 */
using Boo.Lang.Runtime;
using System;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class DDLobbyMap : MonoBehaviour
{
    public DDLobbyMap()
    {
    }

    public virtual void Main()
    {
    }
  }
