using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Infrastructure.Service;
using Xunit;

namespace NorroBex.Tests
{
    /// <summary>
    /// MpeProjectFileAccessService (017): before a project file goes to the programmer, each
    /// running programmer (a process named FWXIDE) is asked whether it has the file open and
    /// answers in Result.txt of the temp folder. The programmer here is a renamed copy of sleep;
    /// the test writes its answer.
    /// </summary>
    public class MpeProjectFileServiceTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "nb_mpe_" + Guid.NewGuid().ToString("N"));
        private readonly MpeProjectFileAccessService _service;
        private Process _programmer;

        public MpeProjectFileServiceTests()
        {
            Directory.CreateDirectory(_dir);
            IUnityContainer container = new UnityContainer();
            FunctionDrive.Register(container, new Texts());
            _service = new MpeProjectFileAccessService(container);
        }

        public void Dispose()
        {
            if (_programmer != null)
            {
                _programmer.Kill();
                _programmer.WaitForExit();
            }
            Directory.Delete(_dir, true);
        }

        [Fact]
        public void TheRunningProgrammersAnswerIsReadFromTheTempFolderAndRemoved()
        {
            string project = Path.Combine(_dir, "Line2.YMW7");
            string answer = Path.Combine(_dir, "Result.txt");
            int target = -1;
            Assert.Equal(ErrorInfo.E_TRUE, _service.CheckSameProjectFileOpenForMPE(project, _dir, ref target));

            string exe = Path.Combine(_dir, "FWXIDE");
            File.Copy("/bin/sleep", exe);
            _programmer = Process.Start(exe, "60");
            File.WriteAllText(answer, "Error A0A30001\r\n");

            Assert.Equal(0xA0A30001L, _service.CheckSameProjectFileOpenForMPE(project, _dir, ref target));
            Assert.Equal(-1, target);
            Assert.False(File.Exists(answer));

            // An answer without "Error" means the programmer has the file open.
            File.WriteAllText(answer, "OK\r\n");
            Assert.Equal(ErrorInfo.E_NO_ERROR, _service.CheckSameProjectFileOpenForMPE(project, _dir, ref target));
            Assert.NotEqual(-1, target);
            Assert.False(File.Exists(answer));
        }
    }
}
