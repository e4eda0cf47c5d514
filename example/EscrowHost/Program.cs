// Example host: plays the framework's front end on a console (filled in with the host's commands).
class Program {
	static void Main() {
	}
}
