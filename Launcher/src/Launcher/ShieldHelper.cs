using System;
using SharedTypes;

namespace Launcher
{
    /// <summary>
    /// Creates the licence check through the Shield's factory.
    /// </summary>
    public static class ShieldHelper
    {
        /// <returns>The shield, or null when it can't be created.</returns>
        public static IShield CreateShield()
        {
            try
            {
                IDynamicObjectFactory factory = new Shield.Factory();
                return factory.GetClassInstance(TextHelper.DecodeBase64Text("YwByAGUAYQB0AG8AcgA=")) as IShield;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
