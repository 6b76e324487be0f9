/*
 * Declares Data, a class with no fields or methods.
 */
using Jalrinor.UI;
using Jalrinor.Net;
using Jalrinor.Cs;
using Google.ProtocolBuffers;
using Jalrinor.Excel;

public class Data {	
}
