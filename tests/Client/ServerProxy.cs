using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace AspeTests.Client
{
    /// <summary>
    /// Zastupuje serverové rozhraní <typeparamref name="T"/>: odpovídá podle jména metody (<see cref="Odpovedi"/>,
    /// jinak výchozí hodnotou návratového typu) a zapisuje volání (<see cref="Volani"/>, <see cref="Argumenty"/>).
    /// </summary>
    internal class Server<T> : RealProxy, IRemotingTypeInfo
    {
        /// <summary>Odpověď podle jména metody; dostane argumenty volání (může do nich zapsat out/ref parametry).</summary>
        public readonly Dictionary<string, Func<object[], object>> Odpovedi = new Dictionary<string, Func<object[], object>>();
        /// <summary>Volání jako "Metoda(a,b)"; kolekce (ne proxy) jako "[x,y]" (viz <see cref="OddelovacKolekce"/>, <see cref="ZavorkyKolekce"/>), nebo jen "Metoda" při <see cref="JenJmena"/>.</summary>
        public readonly List<string> Volani = new List<string>();
        /// <summary>Volání jako { jméno metody, argumenty... }.</summary>
        public readonly List<object[]> Argumenty = new List<object[]>();

        /// <summary>Do <see cref="Volani"/> zapisovat jen jméno metody.</summary>
        public bool JenJmena { get; set; }
        /// <summary>Oddělovač prvků kolekce v <see cref="Volani"/>.</summary>
        public string OddelovacKolekce { get; set; } = ",";
        /// <summary>Kolekci v <see cref="Volani"/> uzavřít do hranatých závorek.</summary>
        public bool ZavorkyKolekce { get; set; } = true;
        /// <summary>Proxy jde přetypovat i na jiná rozhraní než <typeparamref name="T"/>.</summary>
        public bool JinaRozhrani { get; set; } = true;

        public Server() : base(typeof(T)) { }

        public T Rozhrani => (T)GetTransparentProxy();

        public string TypeName { get; set; }
        public bool CanCastTo(Type typ, object o) => typ.IsInterface && (JinaRozhrani || typ.IsAssignableFrom(typeof(T)));

        private string Text(object a)
        {
            // Jiná proxy (i tato třída) se dá přetypovat na ICollection, kolekcí ale není.
            if (!(a is ICollection c) || RemotingServices.IsTransparentProxy(a))
                return Convert.ToString(a);
            string prvky = string.Join(OddelovacKolekce, new ArrayList(c).ToArray());
            return ZavorkyKolekce ? "[" + prvky + "]" : prvky;
        }

        public override IMessage Invoke(IMessage msg)
        {
            IMethodCallMessage v = (IMethodCallMessage)msg;
            object[] args = v.Args;
            lock (Volani)
            {
                Volani.Add(JenJmena ? v.MethodName : v.MethodName + "(" + string.Join(",", Array.ConvertAll(args, Text)) + ")");
                Argumenty.Add(new object[] { v.MethodName }.Concat(args).ToArray());
            }
            Type typ = ((MethodInfo)v.MethodBase).ReturnType;
            object vysledek = Odpovedi.TryGetValue(v.MethodName, out var odpoved) ? odpoved(args)
                : typ.IsValueType && typ != typeof(void) ? Activator.CreateInstance(typ) : null;
            return new ReturnMessage(vysledek, args, args.Length, v.LogicalCallContext, v);
        }
    }
}
