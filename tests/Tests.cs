/*
 * A single-file MSTest run that serialises one log of each kind with web options and checks the
 * JSON for each kind's discriminator, its fields and UTC timestamps.
 */
#:sdk MSTest.Sdk@4.5.3
#:project ../src
#:property PublishAot=false
using System.Text.Json;
using Lorneno.AppCenter.Domain.AppCenterLogs;

[TestClass]
public class LogTests
{
    [TestMethod]
    public void EachKindIsWrittenWithItsFieldsAndUtcTimes()
    {
        var device = new Device("Pixel", "Android", "14", "1.0");
        var error = new AppCenterException("IOException", "disk full", "at Save()");
        Log[] logs = [new StartSessionLog(device, "u1"), new EventLog(device, "u1", "opened"),
            new HandledErrorLog(device, "u1", error), new ManagedErrorLog(device, "u1", error, 42, true, "app")];
        // A session's launch time must not come after its own time stamp.
        Assert.IsFalse(logs[0].AppLaunchTimeStamp > logs[0].TimeStamp);
        var json = JsonSerializer.Serialize(logs, JsonSerializerOptions.Web);
        string[] expected = ["\"type\":\"startSession\"", "\"name\":\"opened\",\"type\":\"event\"",
            "\"at Save()\"},\"type\":\"handledError\"", "\"processId\":42,\"fatal\":true,\"processName\":\"app\",\"type\":\"managedError\"",
            $"\"timeStamp\":\"{logs[3].TimeStamp.ToUniversalTime():s}"];
        foreach (var part in expected)
            StringAssert.Contains(json, part);
        // A '+' would mean some time was written with a local offset instead of UTC.
        Assert.IsFalse(json.Contains('+'));
    }
}
