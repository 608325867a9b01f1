using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace NorroBex.Tests
{
    /// <summary>
    /// A service interface for the tests: records each call as "Name(arg,...)" and answers through
    /// the given function (default values otherwise), which may set the ref and out arguments.
    /// </summary>
    internal class RecordingService<T> : RealProxy
    {
        public readonly List<string> Calls = new List<string>();
        private readonly Func<string, object[], object> _answer;

        public RecordingService(Func<string, object[], object> answer = null) : base(typeof(T))
        {
            _answer = answer;
        }

        public T Object { get { return (T)GetTransparentProxy(); } }

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            object[] args = call.Args;
            Calls.Add(call.MethodName + "(" + string.Join(",", args) + ")");
            object ret = _answer == null ? null : _answer(call.MethodName, args);
            Type type = ((MethodInfo)call.MethodBase).ReturnType;
            if (ret == null && type.IsValueType && type != typeof(void))
            {
                ret = Activator.CreateInstance(type);
            }
            return new ReturnMessage(ret, args, args.Length, call.LogicalCallContext, call);
        }
    }
}
