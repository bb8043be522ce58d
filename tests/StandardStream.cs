using System;
using System.Runtime.InteropServices;
using System.Text;
using Xunit;

// The tests below swap standard input and output, which belong to the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ConsoleLibrary.Tests
{
    /// <summary>
    /// Puts a pipe in place of a standard stream (0 input, 1 output) until disposed, so a test can
    /// write the keys that the library reads, or read what it writes.
    /// </summary>
    sealed class StandardStream : IDisposable
    {
        private readonly int[] m_pipe = new int[2];
        private readonly int m_fd;
        private readonly int m_saved;


        public StandardStream(int fd)
        {
            m_fd = fd;
            pipe(m_pipe);
            m_saved = dup(fd);
            dup2(m_pipe[fd == 0 ? 0 : 1], fd);
        }


        public void Write(params byte[] bytes)
        {
            write(m_pipe[1], bytes, bytes.Length);
        }


        public string Read()
        {
            byte[] bytes = new byte[256];

            return Encoding.ASCII.GetString(bytes, 0, (int)read(m_pipe[0], bytes, bytes.Length));
        }


        public void Dispose()
        {
            dup2(m_saved, m_fd);
            close(m_saved);
            close(m_pipe[0]);
            close(m_pipe[1]);
        }


        [DllImport("libc")] private static extern int pipe(int[] fds);
        [DllImport("libc")] private static extern int dup(int fd);
        [DllImport("libc")] private static extern int dup2(int fd, int fd2);
        [DllImport("libc")] private static extern int close(int fd);
        [DllImport("libc")] private static extern nint write(int fd, byte[] bytes, nint count);
        [DllImport("libc")] private static extern nint read(int fd, byte[] bytes, nint count);
    }
}
