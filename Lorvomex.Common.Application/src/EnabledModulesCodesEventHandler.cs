/*
 * Declares a callback whose handler returns module codes through an out parameter.
 */
using System;
using System.Collections.Generic;

namespace Lorvomex.Common.Application
{
    public delegate void EnabledModulesCodesEventHandler(out IEnumerable<String> modulesCodes);
}
