/*
 * Declares an internal password input model holding no state and only an empty constructor.
 */
using System.Security.Cryptography;

namespace NorroBex.Modules.SafetyRelated.Models.EditParameterModels
{
    /// <summary>
    /// パスワード入力モデル
    /// </summary>
    internal class InputPasswordModel
    {
        public InputPasswordModel() { }
    }
}
