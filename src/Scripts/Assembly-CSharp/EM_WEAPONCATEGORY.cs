using System;

using UnityEngine;


[Serializable]
public enum EM_WEAPONCATEGORY
{
    staff = 0, 
    bow = 1, 
    max = 2
}
