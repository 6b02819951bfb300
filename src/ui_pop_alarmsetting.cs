/*
 * Component whose Unity Start and Update hooks have empty bodies.
 */
using UnityEngine;

public class ui_pop_alarmsetting : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {

    }
}
