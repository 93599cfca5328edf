using UnityEngine;

public enum TypeJson
{
    ProjectInfo = 0,
    BuildParams = 1
}
