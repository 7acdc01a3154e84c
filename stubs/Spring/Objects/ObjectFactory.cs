// Stand-in for Spring.NET (not served by any registry): the container that builds the objects of
// the definitions read from the configuration. Singletons are made once (non-lazy ones when the
// context starts), other objects on every request. The lifecycle of an object: constructor or
// factory method, properties (and autowire byName), IApplicationContextAware, the object post
// processors' before-step, IInitializingObject.AfterPropertiesSet, the init-method, the post
// processors' after-step. [Required] properties that a definition leaves unset fail at start.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Spring.Context;
using Spring.Core.TypeResolution;
using Spring.Objects.Factory.Attributes;
using Spring.Objects.Factory.Config;

namespace Spring.Objects.Factory.Support
{
    /// <summary>
    /// This factory keeps its singletons but does not implement IDisposable, so no Dispose call or
    /// destroy-method ever runs on them. Spring.NET, by contrast, destroys its singletons when the
    /// factory or context is disposed.
    /// </summary>
    public class DefaultListableObjectFactory : IListableObjectFactory, IObjectDefinitionRegistry
    {
        private readonly Dictionary<string, AbstractObjectDefinition> definitions = new Dictionary<string, AbstractObjectDefinition>();
        private readonly List<string> names = new List<string>();
        private readonly Dictionary<string, string> aliases = new Dictionary<string, string>();
        private readonly Dictionary<string, object> singletons = new Dictionary<string, object>();
        private readonly Dictionary<string, object> earlySingletons = new Dictionary<string, object>();
        private readonly List<IObjectPostProcessor> postProcessors = new List<IObjectPostProcessor>();
        private readonly object sync = new object();

        /// <param name="owner">The context handed to IApplicationContextAware objects.</param>
        /// <param name="parent">Asked for the objects this factory does not define.</param>
        public DefaultListableObjectFactory(IApplicationContext owner, IObjectFactory parent)
        {
            Owner = owner;
            Parent = parent;
        }

        public IApplicationContext Owner { get; private set; }
        public IObjectFactory Parent { get; private set; }

        #region Registry

        public void RegisterObjectDefinition(string name, AbstractObjectDefinition definition)
        {
            if (string.IsNullOrEmpty(name)) throw new ObjectDefinitionStoreException("An object definition needs a name.");
            if (!definitions.ContainsKey(name)) names.Add(name);
            definitions[name] = definition;
        }

        public void RegisterAlias(string name, string alias)
        {
            aliases[alias] = name;
        }

        public bool ContainsObjectDefinition(string name)
        {
            return name != null && definitions.ContainsKey(CanonicalName(name));
        }

        private string CanonicalName(string name)
        {
            string target;
            return aliases.TryGetValue(name, out target) ? target : name;
        }

        #endregion

        /// <summary>
        /// Starts the factory: makes the object post processors, checks [Required] properties,
        /// then makes every non-lazy singleton.
        /// </summary>
        public void PreInstantiateSingletons()
        {
            // Post processors are collected here in the order their definitions were registered,
            // and only from definitions that have a type and no factory object. Spring.NET finds
            // them by type and sorts the ones that implement IOrdered by their order.
            foreach (string name in names.ToArray())
            {
                AbstractObjectDefinition definition = definitions[name];
                if (!definition.IsAbstract && definition.FactoryObjectName == null && definition.ObjectType != null
                    && typeof(IObjectPostProcessor).IsAssignableFrom(definition.ObjectType))
                    postProcessors.Add((IObjectPostProcessor)GetObject(name));
            }
            // In this stub the [Required] properties of every definition are checked at start,
            // lazy and non-singleton ones included, and checked again in CreateObject. In
            // Spring.NET the attribute is enforced only when a
            // RequiredAttributeObjectPostProcessor is registered, and then as each object is
            // created.
            foreach (string name in names)
                CheckRequired(name, definitions[name]);
            foreach (string name in names.ToArray())
            {
                AbstractObjectDefinition definition = definitions[name];
                if (definition.IsSingleton && !definition.IsLazyInit && !definition.IsAbstract) GetObject(name);
            }
        }

        #region IObjectFactory

        public object this[string name]
        {
            get { return GetObject(name); }
        }

        public object GetObject(string name)
        {
            return GetObject(name, null);
        }

        public object GetObject(string name, object[] arguments)
        {
            string canonical = CanonicalName(name);
            AbstractObjectDefinition definition;
            if (!definitions.TryGetValue(canonical, out definition))
            {
                if (Parent != null) return arguments == null ? Parent.GetObject(name) : Parent.GetObject(name, arguments);
                throw new NoSuchObjectDefinitionException(name);
            }
            if (!definition.IsSingleton || arguments != null) return CreateObject(canonical, definition, arguments);
            lock (sync)
            {
                object instance;
                if (singletons.TryGetValue(canonical, out instance) || earlySingletons.TryGetValue(canonical, out instance))
                    return instance;
                try
                {
                    instance = CreateObject(canonical, definition, null);
                    singletons[canonical] = instance;
                }
                finally
                {
                    earlySingletons.Remove(canonical);
                }
                return instance;
            }
        }

        public object ConfigureObject(object target, string name)
        {
            AbstractObjectDefinition definition;
            if (!definitions.TryGetValue(CanonicalName(name), out definition))
            {
                if (Parent != null) return Parent.ConfigureObject(target, name);
                throw new NoSuchObjectDefinitionException(name);
            }
            PopulateObject(name, target, definition);
            return InitializeObject(name, target, definition);
        }

        #endregion

        #region Creation

        private object CreateObject(string name, AbstractObjectDefinition definition, object[] arguments)
        {
            if (definition.IsAbstract) throw new ObjectCreationException("Object '" + name + "' is abstract and cannot be created.");
            CheckRequired(name, definition);
            object instance = Instantiate(name, definition, arguments);
            if (definition.IsSingleton && arguments == null) earlySingletons[name] = instance;
            PopulateObject(name, instance, definition);
            return InitializeObject(name, instance, definition);
        }

        private void CheckRequired(string name, AbstractObjectDefinition definition)
        {
            if (definition.IsAbstract || definition.ObjectType == null || definition.FactoryMethodName != null) return;
            foreach (PropertyInfo property in definition.ObjectType.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!property.IsDefined(typeof(RequiredAttribute), true) || definition.HasPropertyValue(property.Name)) continue;
                if (definition.Autowire == "byName" && CanAutowire(property.Name)) continue;
                throw new ObjectDefinitionStoreException(string.Format(
                    "Property '{0}' is required for object '{1}' ({2}), but its definition does not set it.",
                    property.Name, name, definition.ObjectType.FullName));
            }
        }

        private bool CanAutowire(string name)
        {
            if (ContainsObjectDefinition(name)) return true;
            var parent = Parent as IListableObjectFactory;
            return parent != null && parent.ContainsObjectDefinition(name);
        }

        private object Instantiate(string name, AbstractObjectDefinition definition, object[] arguments)
        {
            List<ConstructorArgument> args = arguments != null
                ? arguments.Select((a, i) => new ConstructorArgument(i, null, a)).ToList()
                : definition.ConstructorArguments.Select(a => new ConstructorArgument(a.Index, a.Name, Resolve(name, a.Value))).ToList();
            try
            {
                if (definition.FactoryObjectName != null)
                {
                    object factory = GetObject(definition.FactoryObjectName);
                    string method = definition.FactoryMethodName ?? "GetObject";
                    var candidates = factory.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance).Where(m => m.Name == method);
                    object[] values;
                    MethodBase found = SelectMethod(candidates, args, out values);
                    if (found == null) throw Fail(name, "factory object '" + definition.FactoryObjectName + "' has no method " + method + " that takes these " + args.Count + " arguments");
                    return found.Invoke(factory, values);
                }
                if (definition.ObjectType == null) throw Fail(name, "it has no type");
                if (definition.FactoryMethodName != null)
                {
                    var candidates = definition.ObjectType.GetMethods(BindingFlags.Public | BindingFlags.Static).Where(m => m.Name == definition.FactoryMethodName);
                    object[] values;
                    MethodBase found = SelectMethod(candidates, args, out values);
                    if (found == null) throw Fail(name, "type " + definition.ObjectType.FullName + " has no static method " + definition.FactoryMethodName + " that takes these " + args.Count + " arguments");
                    return found.Invoke(null, values);
                }
                if (args.Count == 0 && definition.ObjectType.IsValueType) return Activator.CreateInstance(definition.ObjectType);
                {
                    object[] values;
                    var ctor = (ConstructorInfo)SelectMethod(definition.ObjectType.GetConstructors(), args, out values);
                    if (ctor == null) throw Fail(name, "type " + definition.ObjectType.FullName + " has no public constructor that takes these " + args.Count + " arguments");
                    return ctor.Invoke(values);
                }
            }
            catch (TargetInvocationException e)
            {
                // An exception thrown by the constructor or factory method reaches the caller
                // unchanged in this stub, with its original stack. Spring.NET instead wraps
                // creation failures in an ObjectCreationException that names the object.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        private static ObjectCreationException Fail(string name, string reason)
        {
            return new ObjectCreationException("Error creating object '" + name + "': " + reason + ".");
        }

        /// <summary>The method whose parameters take the arguments (placed by index, name, then order) with the most exact type matches.</summary>
        private static MethodBase SelectMethod(IEnumerable<MethodBase> candidates, List<ConstructorArgument> args, out object[] values)
        {
            MethodBase best = null;
            values = null;
            int bestScore = -1;
            foreach (MethodBase candidate in candidates)
            {
                ParameterInfo[] parameters = candidate.GetParameters();
                if (parameters.Length != args.Count) continue;
                var placed = new ConstructorArgument[parameters.Length];
                bool ok = true;
                foreach (ConstructorArgument arg in args.Where(a => a.Name != null))
                {
                    int i = Array.FindIndex(parameters, p => p.Name == arg.Name);
                    if (i < 0 || placed[i] != null) { ok = false; break; }
                    placed[i] = arg;
                }
                foreach (ConstructorArgument arg in args.Where(a => a.Name == null))
                {
                    int i = arg.Index >= 0 && arg.Index < placed.Length && placed[arg.Index] == null ? arg.Index : Array.FindIndex(placed, p => p == null);
                    if (i < 0) { ok = false; break; }
                    placed[i] = arg;
                }
                if (!ok) continue;
                var converted = new object[parameters.Length];
                int score = 0;
                for (int i = 0; i < parameters.Length && ok; i++)
                {
                    object value = placed[i].Value;
                    if (value != null && parameters[i].ParameterType.IsInstanceOfType(value)) score++;
                    ok = TypeConversion.TryConvert(value, parameters[i].ParameterType, out converted[i]);
                }
                if (ok && score > bestScore)
                {
                    best = candidate;
                    bestScore = score;
                    values = converted;
                }
            }
            return best;
        }

        private void PopulateObject(string name, object instance, AbstractObjectDefinition definition)
        {
            Type type = instance.GetType();
            foreach (PropertyValue pv in definition.PropertyValues)
            {
                PropertyInfo property = FindProperty(type, pv.Name);
                if (property == null) throw Fail(name, "type " + type.FullName + " has no property '" + pv.Name + "'");
                SetProperty(name, instance, property, Resolve(name, pv.Value));
            }
            if (definition.Autowire == "byName")
            {
                foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
                {
                    if (property.GetSetMethod() == null || property.GetIndexParameters().Length > 0
                        || definition.HasPropertyValue(property.Name) || !CanAutowire(property.Name)) continue;
                    object value = GetObject(property.Name);
                    if (value != null && property.PropertyType.IsInstanceOfType(value)) property.SetValue(instance, value, null);
                }
            }
        }

        private static PropertyInfo FindProperty(Type type, string propertyName)
        {
            for (Type t = type; t != null; t = t.BaseType)
            {
                PropertyInfo property = t.GetProperty(propertyName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (property != null && property.GetIndexParameters().Length == 0) return property;
            }
            return null;
        }

        private void SetProperty(string name, object instance, PropertyInfo property, object value)
        {
            MethodInfo setter = property.GetSetMethod(true);
            object converted;
            if (setter == null)
            {
                // A read-only collection property gets the elements added to the collection it holds.
                object current = property.GetValue(instance, null);
                if (current != null && TypeConversion.FillCollection(current, value)) return;
                throw Fail(name, "property '" + property.Name + "' of " + instance.GetType().FullName + " cannot be written");
            }
            if (!TypeConversion.TryConvert(value, property.PropertyType, out converted))
                throw Fail(name, "the value '" + value + "' cannot be converted to " + property.PropertyType.FullName + " for property '" + property.Name + "'");
            try
            {
                setter.Invoke(instance, new[] { converted });
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        private object InitializeObject(string name, object instance, AbstractObjectDefinition definition)
        {
            var aware = instance as IApplicationContextAware;
            // This stub honours only IApplicationContextAware, and it sets the context directly
            // rather than through a post processor. Spring.NET also hands the object's name and
            // its factory to objects that implement IObjectNameAware and IObjectFactoryAware.
            if (aware != null) aware.ApplicationContext = Owner;
            foreach (IObjectPostProcessor processor in postProcessors)
                instance = processor.PostProcessBeforeInitialization(instance, name);
            var initializing = instance as IInitializingObject;
            // Exceptions from AfterPropertiesSet, and from the init-method below, propagate
            // unwrapped in this stub. Spring.NET reports a failed initialization inside an
            // ObjectCreationException for the object.
            if (initializing != null) initializing.AfterPropertiesSet();
            if (!string.IsNullOrEmpty(definition.InitMethodName))
            {
                MethodInfo init = instance.GetType().GetMethod(definition.InitMethodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null);
                if (init == null) throw Fail(name, "init-method '" + definition.InitMethodName + "' is not found on " + instance.GetType().FullName);
                try
                {
                    init.Invoke(instance, null);
                }
                catch (TargetInvocationException e)
                {
                    ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
            }
            foreach (IObjectPostProcessor processor in postProcessors)
                instance = processor.PostProcessAfterInitialization(instance, name);
            return instance;
        }

        /// <summary>Turns references, inner definitions and managed collections into the objects they stand for.</summary>
        private object Resolve(string ownerName, object value)
        {
            var reference = value as RuntimeObjectReference;
            if (reference != null) return GetObject(reference.ObjectName);
            var inner = value as AbstractObjectDefinition;
            if (inner != null) return CreateObject(ownerName + "$inner", inner, null);
            var list = value as ManagedList;
            if (list != null)
            {
                IList result = new ArrayList();
                if (list.ElementTypeName != null)
                    result = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(TypeResolutionUtils.ResolveType(list.ElementTypeName)));
                foreach (object element in list)
                {
                    object resolved = Resolve(ownerName, element);
                    if (list.ElementTypeName != null)
                    {
                        Type elementType = result.GetType().GetGenericArguments()[0];
                        if (!TypeConversion.TryConvert(resolved, elementType, out resolved))
                            throw Fail(ownerName, "a list element cannot be converted to " + elementType.FullName);
                    }
                    result.Add(resolved);
                }
                return result;
            }
            var dictionary = value as ManagedDictionary;
            if (dictionary != null)
            {
                var result = new ManagedDictionary();
                foreach (DictionaryEntry entry in dictionary)
                    result[Resolve(ownerName, entry.Key)] = Resolve(ownerName, entry.Value);
                return result;
            }
            return value;
        }

        #endregion
    }

    /// <summary>Converts configuration values (mostly strings and resolved collections) to the types of properties and parameters.</summary>
    public static class TypeConversion
    {
        public static bool TryConvert(object value, Type targetType, out object result)
        {
            result = value;
            if (value == null) return !targetType.IsValueType || Nullable.GetUnderlyingType(targetType) != null;
            if (targetType.IsInstanceOfType(value)) return true;
            Type underlying = Nullable.GetUnderlyingType(targetType);
            if (underlying != null) return TryConvert(value, underlying, out result);
            try
            {
                var text = value as string;
                if (text != null)
                {
                    if (targetType == typeof(Type)) { result = TypeResolutionUtils.ResolveType(text); return true; }
                    if (targetType.IsEnum)
                    {
                        result = Enum.Parse(targetType, text.Replace('|', ','), true);
                        return true;
                    }
                    if (targetType.IsArray && targetType.GetElementType() != typeof(char))
                        return TryConvert(text.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim()).ToArray(), targetType, out result);
                    if (typeof(IConvertible).IsAssignableFrom(targetType))
                    {
                        result = Convert.ChangeType(text, targetType, CultureInfo.InvariantCulture);
                        return true;
                    }
                    TypeConverter converter = TypeDescriptor.GetConverter(targetType);
                    if (converter.CanConvertFrom(typeof(string)))
                    {
                        result = converter.ConvertFromInvariantString(text);
                        return true;
                    }
                    return false;
                }
                var dictionary = value as IDictionary;
                if (dictionary != null)
                {
                    Type concrete = ConcreteType(targetType, typeof(IDictionary<,>), typeof(Dictionary<,>), typeof(Hashtable));
                    if (concrete == null) return false;
                    result = Activator.CreateInstance(concrete);
                    return FillCollection(result, value);
                }
                var collection = value as ICollection;
                if (collection != null && !(value is string))
                {
                    if (targetType.IsArray)
                    {
                        Type elementType = targetType.GetElementType();
                        Array array = Array.CreateInstance(elementType, collection.Count);
                        int i = 0;
                        foreach (object element in collection)
                        {
                            object converted;
                            if (!TryConvert(element, elementType, out converted)) return false;
                            array.SetValue(converted, i++);
                        }
                        result = array;
                        return true;
                    }
                    Type concrete = ConcreteType(targetType, typeof(ICollection<>), typeof(List<>), typeof(ArrayList));
                    if (concrete == null) return false;
                    result = Activator.CreateInstance(concrete);
                    return FillCollection(result, value);
                }
                if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(targetType))
                {
                    result = Convert.ChangeType(value, targetType, CultureInfo.InvariantCulture);
                    return true;
                }
            }
            catch (Exception e)
            {
                if (e is FormatException || e is InvalidCastException || e is ArgumentException || e is OverflowException
                    || e is NotSupportedException || e is TypeLoadException)
                    return false;
                throw;
            }
            return false;
        }

        /// <summary>The type to create for a collection target: the target itself when it can be created, else the generic or plain fallback it accepts.</summary>
        private static Type ConcreteType(Type targetType, Type genericInterface, Type genericFallback, Type plainFallback)
        {
            if (!targetType.IsAbstract && !targetType.IsInterface && targetType.GetConstructor(Type.EmptyTypes) != null) return targetType;
            Type generic = GenericArguments(targetType, genericInterface);
            if (generic != null)
            {
                Type candidate = genericFallback.MakeGenericType(generic.GetGenericArguments());
                if (targetType.IsAssignableFrom(candidate)) return candidate;
            }
            return targetType.IsAssignableFrom(plainFallback) ? plainFallback : null;
        }

        private static Type GenericArguments(Type type, Type genericInterface)
        {
            if (type.IsGenericType && type.GetGenericTypeDefinition() == genericInterface) return type;
            if (genericInterface == typeof(ICollection<>) && type.IsGenericType
                && (type.GetGenericTypeDefinition() == typeof(IList<>) || type.GetGenericTypeDefinition() == typeof(IEnumerable<>)))
                return typeof(ICollection<>).MakeGenericType(type.GetGenericArguments());
            return type.GetInterfaces().FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == genericInterface);
        }

        /// <summary>Adds the elements (or entries) of <paramref name="value"/> to the collection <paramref name="target"/>, converting them to its element types.</summary>
        public static bool FillCollection(object target, object value)
        {
            var source = value as IEnumerable;
            if (source == null || value is string) return false;
            var sourceDictionary = value as IDictionary;
            if (sourceDictionary != null)
            {
                Type generic = GenericArguments(target.GetType(), typeof(IDictionary<,>));
                Type keyType = generic != null ? generic.GetGenericArguments()[0] : typeof(object);
                Type valueType = generic != null ? generic.GetGenericArguments()[1] : typeof(object);
                MethodInfo setItem = generic != null ? generic.GetProperty("Item").GetSetMethod() : null;
                var plain = target as IDictionary;
                if (setItem == null && plain == null) return false;
                foreach (DictionaryEntry entry in sourceDictionary)
                {
                    object k, v;
                    if (!TryConvert(entry.Key, keyType, out k) || !TryConvert(entry.Value, valueType, out v)) return false;
                    if (setItem != null) setItem.Invoke(target, new[] { k, v });
                    else plain[k] = v;
                }
                return true;
            }
            Type collection = GenericArguments(target.GetType(), typeof(ICollection<>));
            Type elementType = collection != null ? collection.GetGenericArguments()[0] : typeof(object);
            MethodInfo add = collection != null ? collection.GetMethod("Add") : null;
            var list = target as IList;
            if (add == null && list == null) return false;
            foreach (object element in source)
            {
                object converted;
                if (!TryConvert(element, elementType, out converted)) return false;
                if (add != null) add.Invoke(target, new[] { converted });
                else list.Add(converted);
            }
            return true;
        }
    }
}
