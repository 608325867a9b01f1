// Stand-in for Prism 5 (Microsoft.Practices.Prism.Logging): the logger the bootstrapper creates and
// registers, and its default that writes each entry as a line of text.
using System;
using System.Globalization;
using System.IO;

namespace Microsoft.Practices.Prism.Logging
{
    public enum Category
    {
        Debug,
        Exception,
        Info,
        Warn
    }

    public enum Priority
    {
        None,
        High,
        Medium,
        Low
    }

    public interface ILoggerFacade
    {
        void Log(string message, Category category, Priority priority);
    }

    public class TextLogger : ILoggerFacade
    {
        private readonly TextWriter _writer;

        public TextLogger()
            : this(Console.Out)
        {
        }

        public TextLogger(TextWriter writer)
        {
            this._writer = writer;
        }

        public void Log(string message, Category category, Priority priority)
        {
            this._writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0:u} {1} ({2}): {3}", DateTime.Now, category, priority, message));
        }
    }
}
