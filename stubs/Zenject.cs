// Stand-in for Zenject (Extenject dependency injection) and its ModestTree helpers: bindings, constructor/field injection.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Zenject
{
    /// <summary>
    /// Allowed only on fields; Zenject's attribute also marks constructors, properties, methods and
    /// parameters.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class InjectAttribute : Attribute
    {
    }

    internal class Binding
    {
        public Type contract;
        public Type concrete;
        public object instance;
        public bool hasInstance;
        public bool single;
        public bool nonLazy;
        public object[] args = new object[0];
    }

    public class BindingBuilder<TContract>
    {
        private readonly Binding _binding;

        internal BindingBuilder(Binding binding) => _binding = binding;

        public BindingBuilder<TContract> To<TConcrete>() where TConcrete : TContract
        {
            _binding.concrete = typeof(TConcrete);
            return this;
        }

        public BindingBuilder<TContract> AsSingle()
        {
            _binding.single = true;
            return this;
        }

        public BindingBuilder<TContract> WithArguments(params object[] args)
        {
            _binding.args = args;
            return this;
        }

        public BindingBuilder<TContract> NonLazy()
        {
            _binding.nonLazy = true;
            return this;
        }

        public BindingBuilder<TContract> FromInstance(TContract instance)
        {
            _binding.instance = instance;
            _binding.hasInstance = true;
            return this;
        }
    }

    public class DiContainer
    {
        private const BindingFlags AllInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        private readonly List<Binding> _bindings = new List<Binding>();

        public BindingBuilder<TContract> Bind<TContract>()
        {
            var b = new Binding { contract = typeof(TContract), concrete = typeof(TContract) };
            _bindings.Add(b);
            return new BindingBuilder<TContract>(b);
        }

        internal object Resolve(Type type)
        {
            if (type == typeof(DiContainer))
            {
                return this;
            }
            // When several bindings share a contract, the first one wins silently, where Zenject
            // throws because it finds more than one match.
            var b = _bindings.FirstOrDefault(x => x.contract == type);
            if (b == null)
            {
                throw new InvalidOperationException($"Zenject: unable to resolve type '{type.FullName}': no binding found.");
            }
            return Resolve(b);
        }

        private object Resolve(Binding b)
        {
            if (b.hasInstance)
            {
                return b.instance;
            }
            if (b.single && b.instance != null)
            {
                return b.instance;
            }
            var ctor = b.concrete.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .OrderByDescending(c => c.GetParameters().Length).FirstOrDefault();
            if (ctor == null || b.concrete.IsAbstract)
            {
                throw new InvalidOperationException($"Zenject: unable to create type '{b.concrete.FullName}' bound to '{b.contract.FullName}'.");
            }
            var used = new bool[b.args.Length];
            var values = ctor.GetParameters().Select(p =>
            {
                for (int i = 0; i < b.args.Length; i++)
                {
                    if (!used[i] && p.ParameterType.IsInstanceOfType(b.args[i]))
                    {
                        used[i] = true;
                        return b.args[i];
                    }
                }
                // There is no check for circular dependencies, unlike Zenject, which reports them;
                // here a cycle recurses without end.
                return Resolve(p.ParameterType);
            }).ToArray();
            var obj = ctor.Invoke(values);
            Inject(obj);
            if (b.single)
            {
                b.instance = obj;
            }
            return obj;
        }

        public void ResolveRoots()
        {
            foreach (var b in _bindings.ToArray())
            {
                if (b.nonLazy)
                {
                    Resolve(b);
                }
            }
        }

        /// <summary>
        /// Only fields marked [Inject] are filled; Zenject also injects marked properties and
        /// methods.
        /// </summary>
        public void Inject(object injectable)
        {
            for (var type = injectable.GetType(); type != null; type = type.BaseType)
            {
                foreach (var f in type.GetFields(AllInstance))
                {
                    if (f.IsDefined(typeof(InjectAttribute), false))
                    {
                        f.SetValue(injectable, Resolve(f.FieldType));
                    }
                }
            }
        }
    }

    public abstract class ScriptableObjectInstaller : ScriptableObject
    {
        [Inject]
        private DiContainer _container;

        protected DiContainer Container => _container;

        public virtual void InstallBindings()
        {
        }
    }
}

namespace ModestTree
{
    public static class ListSearch
    {
        public static int IndexOf<T>(this IList<T> list, T item)
        {
            var comparer = EqualityComparer<T>.Default;
            for (int i = 0; i < list.Count; i++)
            {
                if (comparer.Equals(list[i], item))
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
