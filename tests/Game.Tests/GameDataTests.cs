using Xunit;

public class GameDataTests : GameTest
{
}
