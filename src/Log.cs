/*
 * Defines the log records written out as JSON: an abstract base carries the device, user, two
 * timestamps, an id and a type tag, and four concrete kinds each return their own fixed tag. The
 * JsonDerivedType attributes let System.Text.Json write a value typed as Log with the members of
 * its derived record.
 */
using System;
using System.Diagnostics;
using System.Text.Json.Serialization;
using Lorneno.AppCenter.Infrastructure;

namespace Lorneno.AppCenter.Domain.AppCenterLogs
{
    [JsonDerivedType(typeof(StartSessionLog))]
    [JsonDerivedType(typeof(HandledErrorLog))]
    [JsonDerivedType(typeof(ManagedErrorLog))]
    [JsonDerivedType(typeof(EventLog))]
    public abstract record Log(Device Device, string UserId)
    {
        /// <summary>
        /// Read once when the type is first used, so every log in the process shares one launch
        /// time.
        /// </summary>
        private static readonly DateTime _appLaunchTime = Process.GetCurrentProcess().StartTime;

        [JsonDateTimeFormat]
        public DateTime AppLaunchTimeStamp => _appLaunchTime;

        [JsonDateTimeFormat]
        public DateTime TimeStamp { get; } = DateTime.Now;

        /// <summary>
        /// Also set only at construction, so copies made with with-expressions share the same Id.
        /// </summary>
        public Guid Id { get; } = Guid.NewGuid();

        public abstract string Type { get; }
    }

    public record ManagedErrorLog(
        Device Device,
        string UserId,
        AppCenterException Exception,
        int ProcessId,
        bool Fatal,
        string ProcessName) : Log(Device, UserId)
    {
        public override string Type => "managedError";
    }

    public record StartSessionLog(Device Device, string UserId) : Log(Device, UserId)
    {
        public override string Type => "startSession";
    }

    public record HandledErrorLog(Device Device, string UserId, AppCenterException Exception) : Log(Device, UserId)
    {
        public override string Type => "handledError";
    }

    public record EventLog(Device Device, string UserId, string Name) : Log(Device, UserId)
    {
        public override string Type => "event";
    }

    public record Device(string Model, string OsName, string OsVersion, string AppVersion);

    public record AppCenterException(string Type, string Message, string StackTrace);
}
