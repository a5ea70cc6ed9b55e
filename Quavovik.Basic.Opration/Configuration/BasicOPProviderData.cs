/*
 * Common element type for the entries in both provider lists; it adds only constructors over
 * NameTypeConfigurationElement, which carries each entry's name and type.
 */
using Microsoft.Practices.EnterpriseLibrary.Common;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using System;

namespace Quavovik.Basic.Opration.Configuration
{
    public class BasicOPProviderData : NameTypeConfigurationElement
    {
        public BasicOPProviderData()
        { 
        }

        public BasicOPProviderData(string name, Type type)
            : base(name, type)
        { 
        }
    }
}
