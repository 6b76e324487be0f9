/*
 * Declares Data, a class with no fields or methods.
 */
using Jalrinor.UI;
using Jalrinor.Net;
using Jalrinor.Cs;
using Jalrinor.Excel;

public class Data {	
}
