/*
 * Checks that GetException returns an exception with the inner exception's message and that inner
 * exception as its InnerException, and that an exception without an inner one is wrapped as its
 * own inner.
 */
using System;
using SolneZa;
using Xunit;

namespace Tests
{
    public class GExceptionTests
    {
        [Fact]
        public void UnwrapsOneLevel()
        {
            var inner = new InvalidOperationException("inner", new Exception("deep"));
            Exception got = GException.GetException(new Exception("outer", inner));
            Assert.Equal("inner", got.Message);
            Assert.Same(inner, got.InnerException);

            var plain = new Exception("plain");
            got = GException.GetException(plain);
            Assert.Equal("plain", got.Message);
            Assert.Same(plain, got.InnerException);
        }
    }
}
