/*
 * Load type enum whose members type0, type1 and ENDEFINED take the values 0, 1 and 2.
 */
using GameData;
using GameTool;
using UnityEngine;

namespace JalbeRex.UI
{
    public enum LoadType
    {
        type0,
        type1,
        ENDEFINED
    }
}
