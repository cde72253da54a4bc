/*
 * Base class that gives each instance one lock object, shared by subclass methods for their
 * critical sections.
 */
namespace UniLib {
    public class SharedObject
    {
        protected readonly object _lockObject = new object();
        public SharedObject() { }
    }
}
