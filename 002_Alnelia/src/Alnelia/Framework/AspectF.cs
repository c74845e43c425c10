using System;
using System.Diagnostics;

namespace Alnelia.Framework
{
    /// <summary>
    /// Runs a piece of work: when it throws, a given fallback answers instead; with no fallback
    /// the exception reaches the caller. isLog writes the call and its failure to Trace.
    /// </summary>
    public class AspectF
    {
        public static AspectF Define
        {
            get { return new AspectF(); }
        }

        /// <summary>
        /// The last argument is taken as the callers pass it; nothing says what it means, so it is
        /// not used.
        /// </summary>
        public T Return<T>(Func<T> work, Func<T> fallback = null, bool isLog = false, int option = 300)
        {
            string name = isLog ? CallerName() : null;
            try
            {
                if (isLog) Trace.TraceInformation("{0} called", name);
                return work();
            }
            catch (Exception ex)
            {
                if (isLog) Trace.TraceError("{0} failed: {1}", name, ex);
                if (fallback == null) throw;
                return fallback();
            }
        }

        public void Do(Action work, Action fallback = null, bool isLog = false, int option = 300)
        {
            Return<object>(() => { work(); return null; },
                fallback == null ? (Func<object>)null : () => { fallback(); return null; }, isLog, option);
        }

        private static string CallerName()
        {
            foreach (var frame in new StackTrace(1).GetFrames())
            {
                var method = frame.GetMethod();
                if (method.DeclaringType != typeof(AspectF))
                    return method.DeclaringType.Name + "." + method.Name;
            }
            return string.Empty;
        }
    }
}
