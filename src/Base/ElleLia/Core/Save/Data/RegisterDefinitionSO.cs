/*
 * Asset holding a GUID string, set in the inspector, that names a register definition.
 */
using UnityEngine;

namespace ElleLia.Core.Save.Data
{
    [CreateAssetMenu(menuName = "Definitions/Save/Register Definition")]
    public class RegisterDefinitionSO : ScriptableObject
    {
        [SerializeField] private string _guid;
        public string Guid => _guid;
    }
}
