using System;

namespace PassiveControllerEntities
{
    /// <summary>
    /// Exception if the parameter lists are up of date
    /// </summary>
    [Serializable]
    public class ParamListsOutOfDateException : Exception
    {
        public ParamListsOutOfDateException() { }
        public ParamListsOutOfDateException(string message) : base(message) { }
        public ParamListsOutOfDateException(string message, Exception inner) : base(message, inner) { }
    }
}
