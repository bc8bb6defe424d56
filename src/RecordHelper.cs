/*
 * Tracks whether a recording is running or stopping, and starts and stops recordings through
 * RecWrapper. The static constructor subscribes to RecWrapper's start, error, stopping and stopped
 * events. StartRecording marks recording before asking RecWrapper to start, and afterwards the
 * error and stopped events are what clear the flags. RecordingChanged fires only when Recording
 * actually flips.
 */
using System;
using Zenvitor.Utils.Record;

namespace Zenvitor.AirPlayer
{
    public static class RecordHelper
    {
        public static event Action RecordingChanged = () => { };

        /// <summary>
        /// Writing this public field directly skips the setter, so RecordingChanged is not raised.
        /// </summary>
        public static bool recording = false;
        public static bool Recording
        {
            get
            {
                return recording;
            }
            private set
            {
                if (recording != value)
                {
                    recording = value;
                    RecordingChanged();
                }
            }
        }

        public static bool Stopping { get; private set; }

        /// <summary>
        /// A static constructor runs before the first use of any member, so the handlers are
        /// attached before StartRecording can begin a recording.
        /// </summary>
        static RecordHelper()
        {
            RecWrapper.onStart += OnRecStart;
            RecWrapper.onError += OnRecError;
            RecWrapper.onStopping += OnRecStopping;
            RecWrapper.onStopped += OnRecStopped;
        }

        public static void StartRecording(ulong airPlaySessionID)
        {
            if (Recording)
            {
                return;
            }
            // Recording is set before starting so that a second call returns early. If setting
            // options, the trial limit or Start fails or throws, the flag is reset, which raises
            // RecordingChanged twice.
            Recording = true;
            Stopping = false;

            bool start = false;
            try
            {
                RecWrapper.SetRecOptions(airPlaySessionID);
                RecWrapper.SetTrialVersionLimit(airPlaySessionID);
                start = (RecWrapper.Start() == Zenvitor.Utils.Record.enumErrorCode.Success);
            }
            catch (Exception e)
            {
                Logger.ErrorFormat("Error in starting rec, {0}.", e.Message);
                start = false;
            }
            if (!start)
            {
                Recording = false;
            }
        }

        /// <summary>
        /// This only asks RecWrapper to stop. Recording stays true until the stopped or error event
        /// clears it, and the stopping event sets Stopping in between.
        /// </summary>
        public static void StopRecording()
        {
            try
            {
                if (Recording)
                {
                    RecWrapper.Stop();
                }
            }
            catch (Exception e)
            {
                Logger.ErrorFormat("Error in stopping rec, {0}.", e.Message);
            }
        }

        #region rec events
        private static void OnRecStart(string sessionID)
        {
            Logger.InfoFormat("Rec start: {0}.", sessionID);
        }

        private static void OnRecStartingError(Utils.Record.enumErrorCode code)
        {
            Logger.ErrorFormat("Cur rec starting errored.");

            RecWrapper.RaiseRecError(code, "Error in rec real starting.");
            Recording = false;
            Stopping = false;
        }

        private static void OnRecError(string sessionID, Zenvitor.Utils.Record.enumErrorCode erroCode, string message)
        {
            Logger.ErrorFormat("Rec error: {0}, {1}.", erroCode.ToString(), message);
            Recording = false;
            Stopping = false;
        }

        private static void OnRecStopped(string sessionID, Zenvitor.Utils.Record.enumRecStopType stopType, string outputFile)
        {
            Logger.InfoFormat("Rec stopped: {0}, {1}, {2}.", sessionID, stopType.ToString(), outputFile);
            Recording = false;
            Stopping = false;
        }

        private static void OnRecStopping(string sessionID, Zenvitor.Utils.Record.enumRecStopType stopType, string outputFile, long millisecond)
        {
            Logger.InfoFormat("Rec stopping: {0}, {1}, {2}.", sessionID, stopType.ToString(), outputFile);
            Stopping = true;
        }
        #endregion
    }
}
