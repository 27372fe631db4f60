/*
 * Declares two overloads for taking in daily data, either as key-value pairs or as one string.
 */
using System.Collections.Generic;

public interface CloudPlayerPrefsController
{
    void ReadDataDaily(Dictionary<string, string> data);
    void ReadDataDaily(string data);
}
