/*
 * Spins its object every frame by speed degrees per second on each local axis; a speed.y of 90
 * gives a quarter turn per second.
 */
using System.Collections;
using UnityEngine;

public class ConstantRotation : MonoBehaviour
{
    [SerializeField] private Vector3 speed;

    private void Start()
    {
        StartCoroutine(Rotate());
    }

    private IEnumerator Rotate()
    {
        while (true)
        {
            transform.Rotate(speed.x * Time.deltaTime, speed.y * Time.deltaTime, speed.z * Time.deltaTime);
            yield return null;
        }
    }
}
