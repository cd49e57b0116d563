using UnityEngine;
using Xunit;

public class EngineRulesTests : GameTest
{
    [Fact]
    public void StaticStateIsResetBetweenTests()
    {
        StaticClass.maxCurrentEnemy = 99;
        World.Reset();
        Assert.Equal(8, StaticClass.maxCurrentEnemy);
    }
}
