/*
 * Wraps a Java device-profiling binding behind IThreatMetrixService. The constructor configures
 * the binding with the organization id and fingerprint server, but only if MainActivity.Activity
 * already exists. Both profiling methods return null when there is no activity. Each profiling
 * call turns the binding's completion callback into a task through a TaskCompletionSource and
 * returns the session id, ignoring the status code.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Com.Lanmerix.Threatmetrixbindingdroid;
using Lanmerix.Mobile.Common.ThreatMetrix;

namespace Lanmerix.Mobile.Platform.Droid.ThreatMetrix
{
    public class AndroidThreatMetrixService : IThreatMetrixService
    {
        public AndroidThreatMetrixService(string orgId, string fpServer)
        {
            if (MainActivity.Activity != null)
            {
                ThreatMetrixBindingJava.InitTMXConfig(MainActivity.Activity.ApplicationContext, orgId, fpServer, Java.Lang.Boolean.ValueOf(true));
            }
        }

        public async Task<string> ProfileDeviceAsync()
        {
            try
            {
                if (MainActivity.Activity != null)
                {
                    var tcs = new TaskCompletionSource<string>();
                    ThreatMetrixBindingJava.DoProfiling(new ProfilingCompletionListener((sessionid, statuscode) =>
                    {
                        tcs.SetResult(sessionid);
                    }));
                    // The await lasts until the binding calls OnComplete. Any exception thrown
                    // before or during the wait is swallowed, and the method returns null.
                    return await tcs.Task;
                }
            }
            catch (Exception)
            {
                // Ignore Exception.
            }

            return null;
        }

        public async Task<string> ProfileDeviceWithAttributesAsync(string[] attributes)
        {
            try
            {
                if (MainActivity.Activity != null)
                {
                    var tcs = new TaskCompletionSource<string>();
                    
                    IProfilingCompletionListener profilingListener = new ProfilingCompletionListener((sessionid, statuscode) =>
                    {
                        tcs.SetResult(sessionid);
                    });
                    
                    // The attribute array is passed as a list; a null array throws here, is
                    // caught, and the method returns null.
                    ThreatMetrixBindingJava.DoProfilingWithCustomAttributes(attributes.ToList(), profilingListener);
                    
                    return await tcs.Task;
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Java-visible adapter that forwards OnComplete to the delegate it was built with, so the
        /// binding can call back into managed code.
        /// </summary>
        public class ProfilingCompletionListener : Java.Lang.Object, IProfilingCompletionListener
        {
            public event Action<string, int> _completed;

            public ProfilingCompletionListener(Action<string, int> completed)
            {
                _completed = completed;
            }

            public void OnComplete(string sessionId, int statusCode)
            {
                _completed?.Invoke(sessionId, statusCode);
            }
        }
    }
}
