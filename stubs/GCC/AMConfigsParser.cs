// Plain stand-in for the publisher SDK's project settings (AMConfigsParser): the app's id on the sign-in
// service.
public static class AMConfigsParser {
	public static class AMProjectInfoInside {
		public static int app_id = 1;
	}
}
