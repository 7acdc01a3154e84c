/*
 * Fetches objects by id from the default Spring context, with typed overloads that cast the result
 * or use the type's simple name as the id.
 */
using Spring.Context.Support;

namespace Client.Services
{
    public class ObjectFactory
    {
        public virtual object GetObject(string id)
        {
            return ContextRegistry.GetContext()[id];
        }

        public virtual T GetObject<T>(string id)
        {
            return (T)GetObject(id);
        }
        public virtual T GetObject<T>()
        {
            string typeId = typeof(T).Name;
            return GetObject<T>(typeId);
        }
    }
}
