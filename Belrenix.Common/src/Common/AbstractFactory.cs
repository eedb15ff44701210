/*
 * Creates products by checking at run time whether the concrete factory implements
 * IFactoryMethod<T> for the requested type. When it does not, Create returns default(T), which is
 * null for reference types, and IsProduct reports false.
 */
namespace Belrenix.Common
{
    /// <summary>
    /// Summary description for AbstractFactory.
    /// </summary>
    public abstract class AbstractFactory : IAbstractFactory
    {
        public T Create<T>(IContext context)
        {
            IFactoryMethod<T> factoryMethod = this as IFactoryMethod<T>;

            if (factoryMethod != null)
                return factoryMethod.Create(context);

            return default(T);
        }

        public bool IsProduct<T>()
        {
            return (this is IFactoryMethod<T>);
        }
    }
}
