using UnityEngine;
// this is a class used when checking the prices of the package 
public class Tuple {
	
	private string price;
	private string currency;

	//constructor
	public Tuple(string pri, string cur)
	{
		this.price = pri;
		this.currency = cur;
	}

	//setters
	public void SetProduct(string pri, string cur)
	{
		this.price = pri;
		this.currency = cur;
	}

	//getters
	public string GetPrice()
	{
		return this.price;
	}

	public string GetCurrency()
	{
		return this.currency;
	}

}
