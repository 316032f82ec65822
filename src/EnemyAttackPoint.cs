/*
 * Holds an attack value, defaulting to 1, for other components to read.
 */
using UnityEngine;

public class EnemyAttackPoint : MonoBehaviour
{
    public int attackPoint = 1;
}
