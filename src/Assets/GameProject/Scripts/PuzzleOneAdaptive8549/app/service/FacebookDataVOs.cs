/*
 * Plain data holders for a Facebook user's profile fields and profile picture; the picture object
 * keeps its URL, size, silhouette flag and a Texture2D for the image.
 */
using UnityEngine;

public class UserInfoFacebookDataVO
{
	public string FullName;
	public string FirstName;
	public string LastName;
	public string FacebookUserId;
	public string link;
	public string gender;
	public string locale;
	public bool isVerified;
	public object ageRange;
	public long timezone;
	public string birthday;
	public string email;
	public string tokenForBusiness;

	public UserPictureFacebookDataVO UserPictureFacebookDataVo;
}

public class UserPictureFacebookDataVO
{
	public bool IsSilhouette;
	public string Url;
	public int Width;
	public int Height;

	public Texture2D Texture;
}
