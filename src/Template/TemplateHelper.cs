/*
 * Empty MonoBehaviour; adding it to an object gives no behaviour.
 */
using UnityEngine;

namespace Template
{
    public class TemplateHelper : MonoBehaviour
    {
    }
}
