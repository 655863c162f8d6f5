/*
 * Identifies a registration by type, key and include flag. Instances serve as dictionary keys and
 * are equal when all three match.
 */
namespace Dalvidex.Web.UI.AjaxAbstractions
{
    using System;
    using System.Web.UI;
    using System.Web.Compilation;
    using System.Web.Handlers;
    using System.Web.Profile;
    using System.Web.Security;

    internal class ScriptKey
    {
        private Type _type;
        private string _key;
        private bool _isInclude;

        public ScriptKey(Type type, string key)
            : this(type, key, false)
        {
        }
        public ScriptKey(Type type, string key, bool isInclude)
        {
            _type = type;
            _key = key;
            _isInclude = isInclude;
        }

        public override bool Equals(object obj)
        {
            // obj must be a ScriptKey; the CSS include dictionary only ever holds ScriptKey keys.
            ScriptKey compare = (ScriptKey)obj;

            if (compare._key != _key)
                return false;

            if (compare._type != _type)
                return false;

            if (compare._isInclude != _isInclude)
                return false;

            return true;
        }

        public override int GetHashCode()
        {
            // Combines the three hashes in order, each step computing h1 * 33 XOR h2. For example,
            // CombineHashCodes(2, 1) is 66 ^ 1 = 67.
            return CombineHashCodes(CombineHashCodes(_type.GetHashCode(), _key.GetHashCode()), _isInclude.GetHashCode());
        }

        private static int CombineHashCodes(int h1, int h2)
        {
            return (((h1 << 5) + h1) ^ h2);
        }
    }
}
