/*
 * Holds one public count, EnemiesTotal, which the scene sets and reads.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public int EnemiesTotal;
}
