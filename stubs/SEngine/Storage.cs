// Stands in for SEngine's save writer/reader (key-tagged values on a stream) and its platform flags.
using System;
using System.IO;
using System.Text;

namespace SEngine
{
    public static class Flags
    {
        public static bool PlatformIsAndroid
        {
            get { return OperatingSystem.IsAndroid(); }
        }

        public static bool PlatformIsIOS
        {
            get { return OperatingSystem.IsIOS(); }
        }
    }

    // Each value goes out as its key, a type mark and the value, so a reader that drifts out of step stops at once.
    public class Writer : IDisposable
    {
        BinaryWriter mWriter;

        public Writer(Stream inStream)
        {
            mWriter = new BinaryWriter(inStream, Encoding.UTF8, true);
        }

        void WriteKey(string inKey, char inMark)
        {
            mWriter.Write(inKey);
            mWriter.Write(inMark);
        }

        public void WriteInt(string inKey, int inValue)
        {
            WriteKey(inKey, 'i');
            mWriter.Write(inValue);
        }

        public void WriteBool(string inKey, bool inValue)
        {
            WriteKey(inKey, 'b');
            mWriter.Write(inValue);
        }

        public void WriteString(string inKey, string inValue)
        {
            WriteKey(inKey, 's');
            mWriter.Write(inValue != null);
            if (inValue != null)
            {
                mWriter.Write(inValue);
            }
        }

        public void Dispose()
        {
            mWriter.Flush();
            mWriter.Dispose();
        }
    }

    public class Reader : IDisposable
    {
        BinaryReader mReader;

        public Reader(Stream inStream)
        {
            mReader = new BinaryReader(inStream, Encoding.UTF8, true);
        }

        void ReadKey(string inKey, char inMark)
        {
            string key = mReader.ReadString();
            char mark = mReader.ReadChar();
            if (key != inKey || mark != inMark)
            {
                throw new InvalidDataException("expected " + inKey + "/" + inMark + " but found " + key + "/" + mark);
            }
        }

        public void ReadInt(string inKey, ref int outValue)
        {
            ReadKey(inKey, 'i');
            outValue = mReader.ReadInt32();
        }

        public void ReadBool(string inKey, ref bool outValue)
        {
            ReadKey(inKey, 'b');
            outValue = mReader.ReadBoolean();
        }

        public void ReadString(string inKey, ref string outValue)
        {
            ReadKey(inKey, 's');
            outValue = mReader.ReadBoolean() ? mReader.ReadString() : null;
        }

        public void Dispose()
        {
            mReader.Dispose();
        }
    }
}
