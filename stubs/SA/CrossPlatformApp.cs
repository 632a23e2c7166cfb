// Plain stand-in for Stan's Assets' cross-platform plugin (SA.CrossPlatform.App): the scripts import the
// namespace and call nothing in it; a namespace reaches another assembly only through a type.
namespace SA.CrossPlatform.App {
	static class Namespace {
	}
}
