using UnityEngine;

namespace GarraRo
{
    public enum JSONTextMode
    {
        Compact,
        Indent
    }
}
