/*
 * An empty MonoBehaviour that declares no fields or methods.
 */
using UnityEngine;
using UnityEngine.UI;
using RenewalPopup;

public class StoreManager : MonoBehaviour
{
}
