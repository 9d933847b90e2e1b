/*
 * Wraps work in tasks that return a new default T. One overload runs the action synchronously and
 * returns a completed task; the other awaits the given task. WaitForCondition polls the predicate
 * every interval milliseconds.
 */
using System;
using System.Threading.Tasks;

namespace OBDALIO.Utilities
{
    public static class TaskHelper
    {
        public static Task<T> Run<T>(Action action) where T: class, new()
        {
            action?.Invoke();
            return Task.FromResult(new T());
        }

        public static async Task<T> Run<T>(Task task) where T : class, new()
        {
            await task;

            return new T();
        }

        public static async Task WaitForCondition(Func<bool> predicate, int interval)
        {
            while (!predicate())
                await Task.Delay(interval);
        }
    }
}
