/*
 * Plain data holder for one store product: id, display name, description, numeric price and a
 * price label, each exposed as a read-write property. The parameterless constructor sets the same
 * defaults as the field initializers.
 */
using System;
using UnityEngine;

public class CProduct
{
    private string _id = "";
    private string _name = "";
    private string _desc = "";
    private double _price = 0.0d;
    private string _textPrice = "$0.0";

    public CProduct()
    {
        _id = "";
        _name = "";
        _desc = "";
        _price = 0.0d;
        _textPrice = "$0.0";
    }

    /// <summary>
    /// Stores the arguments exactly as given, with no validation, so null or empty values pass
    /// through.
    /// </summary>
    public CProduct(string id, string name, string desc, double price, string textPrice)
    {
        this._id = id;
        this._name = name;
        this._desc = desc;
        this._price = price;
        this._textPrice = textPrice;
    }

    //Getters and Setters
    public string Id
    {
        get { return _id; }
        set { _id = value; }
    }

    public string Name
    {
        get { return _name; }
        set { _name = value; }
    }

    public string Desc
    {
        get { return _desc; }
        set { _desc = value; }
    }

    public double Price
    {
        get { return _price; }
        set { _price = value; }
    }

    public String TextPrice
    {
        get { return _textPrice; }
        set { _textPrice = value; }
    }

}
