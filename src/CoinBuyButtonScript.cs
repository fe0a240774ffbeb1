/*
 * Publishes this instance through the static ptr when it wakes.
 */
using UnityEngine;

public class CoinBuyButtonScript : MonoBehaviour
{
    public static CoinBuyButtonScript ptr;
    private void Awake()
    {
        ptr = this;
    }
}
