// Stands in for the maker's engine SEngine: its log.
using System;

namespace SEngine
{
    public static class Logger
    {
        public static void Print(string inText)
        {
            Console.WriteLine(inText);
        }
    }
}
