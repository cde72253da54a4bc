/*
 * Creates one T for each type argument, on the first read of Instance. The private constructor
 * blocks instances of Singleton itself.
 */
using System;

namespace UniLib{
    public class Singleton<T> where T : class, new()
    {
        private static readonly Lazy<T> _instance = new Lazy<T>(() => new T());
        public static T Instance => _instance.Value;
        private Singleton(){}
    }
}
