/*
 * Holds a download's name, numeric Id and DownloadType. The shorter constructors all go through
 * Init, filling a missing Id with -1 and a missing type with DownloadType.Unknown.
 */
using UnityEngine;

public class DownloadHeader {
	
		public int	Id;
	    public string	name;
 		public DownloadType type=DownloadType.None;

     	public DownloadHeader(string name, int Id,DownloadType type)
     	{
     		Init(name,Id,type);
     	}
     	public DownloadHeader(string name, DownloadType type)
     	{
     		Init(name,-1,type);
     	}
     	 public DownloadHeader(string name)
     	{
     		Init(name,-1,DownloadType.Unknown);
     	}
     	void Init( string name, int Id,DownloadType type)
     	{
     		
			 this.Id=Id;
			 this.name=name;
     		this.type=type;
     	}
}
