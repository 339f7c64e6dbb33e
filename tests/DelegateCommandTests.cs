using Xunit;

namespace ObriRa.Common.Tests
{
    /// <summary>
    /// Job 13, the part that runs without WPF: DelegateCommand's Execute and CanExecute.
    /// </summary>
    public class DelegateCommandTests
    {
        [Fact]
        public void Command_RunsItsAction_AndAsksItsPredicate()
        {
            object ran = null;
            DelegateCommand command = new DelegateCommand(p => ran = p, p => (int)p > 0);
            command.Execute(3);
            Assert.Equal(3, ran);
            Assert.True(command.CanExecute(1));
            Assert.False(command.CanExecute(0));
            Assert.True(new DelegateCommand(p => { }, null).CanExecute(null));
        }
    }
}
