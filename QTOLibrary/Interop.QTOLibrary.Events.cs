#pragma warning disable 1591

namespace QTOLibrary
{
    #region Event interfaces and delegates

    /// <summary>
    /// The event object that the control and its objects pass with QTEvent. No member of it is
    /// called here.
    /// </summary>
    public class QTEventObject
    {
    }

    /// <summary>
    /// The object's outgoing interface. The object finds its sinks by this Guid.
    /// </summary>
    [global::System.Runtime.InteropServices.Guid("706BC692-B613-4B6E-97E7-2C2104C1D06E")]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public interface _IQTObjectEvents
    {
        void QTEvent(int param0, int param1, int param2, global::QTOLibrary.QTEventObject param3, ref bool param4);
        void Error(int param0);
    }

    public delegate void _IQTObjectEvents_QTEventEventHandler(int param0, int param1, int param2, global::QTOLibrary.QTEventObject param3, ref bool param4);

    public delegate void _IQTObjectEvents_ErrorEventHandler(int param0);

    /// <summary>
    /// The runtime creates the named provider for an object when code subscribes to these events.
    /// </summary>
    [global::System.Runtime.InteropServices.ComEventInterface(typeof(global::QTOLibrary._IQTObjectEvents), typeof(global::QTOLibrary._IQTObjectEvents_EventProvider))]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public interface _IQTObjectEvents_Event
    {
        void add_QTEvent(_IQTObjectEvents_QTEventEventHandler eventDelegate);
        void remove_QTEvent(_IQTObjectEvents_QTEventEventHandler eventDelegate);
        void add_Error(_IQTObjectEvents_ErrorEventHandler eventDelegate);
        void remove_Error(_IQTObjectEvents_ErrorEventHandler eventDelegate);
    }

    internal sealed partial class _IQTObjectEvents_EventProvider
    {
        /// <summary>
        /// Under the provider lock, unadvises every listed sink and releases the connection point.
        /// No exception leaves it.
        /// </summary>
        ~_IQTObjectEvents_EventProvider()
        {
            global::System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint != null)
                {
                    foreach (_IQTObjectEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
                    {
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    global::System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                }
            }
            catch (global::System.Exception)
            {
            }
            finally
            {
                global::System.Threading.Monitor.Exit(this);
            }
        }
    }

    #endregion
}
