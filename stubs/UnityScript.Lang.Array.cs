// Stand-in for UnityScript's Array: the list of values that js_tracker fills and sends on.
using System.Collections.Generic;

namespace UnityScript.Lang
{
    public class Array : List<object> { }
}
