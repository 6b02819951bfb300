/*
 * Minion that adds no behaviour of its own.
 */
using UnityEngine;

public class Guardian : Minion 
{
}
