/*
 * Checks that SetTotalCash adds to the stored cash and updates the TotalCash label, and that
 * consuming more than is held leaves zero.
 */
using UnityEngine;
using Xunit;

public class ConstantsTests
{
    [Fact]
    public void CashIsAddedThenConsumedAndFlooredAtZero()
    {
        Play.ToMainMenu();
        Constants.SetTotalCash(50);
        Constants.SetTotalCash(30);
        Assert.Equal(80, Constants.GetTotalCash());
        Assert.Equal("80", GameObject.Find("TotalCash").GetComponent<UnityEngine.UI.Text>().text);
        Constants.ConsumeTotalCash(100);
        Assert.Equal(0, Constants.GetTotalCash());
    }
}
