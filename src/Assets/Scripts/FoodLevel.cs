/*
 * Holds four string values, one per field: N, R, SR and SSR.
 */
using UnityEngine;

public struct FoodLevel
{
    public string N;
    public string R;
    public string SR;
    public string SSR;
}
