/*
 * An empty MonoBehaviour: it declares no fields, callbacks or behaviour.
 */
using UnityEngine;

public class ender : MonoBehaviour
{
}
