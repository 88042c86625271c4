// Stand-in for the ELAN local-notification plugin: send() writes the scheduled notice as one line
// to standard output instead of scheduling it on the device.
using System;

public enum EnumTimeType { MINUTE, DAY }

public class ELANNotification
{
    public string message, title, fullClassName;
    public int delay, repetition;
    public EnumTimeType delayTypeTime;
    public bool useSound, useVibration;

    public void send() { Console.WriteLine("Notification \"" + title + "\": \"" + message + "\" in " + delay + " " + delayTypeTime); }
}
