namespace Win3dApp00 {
    /// <summary>
    /// A point in world space; Cube.Move adds to its fields in place.
    /// </summary>
    class Point3d {
        public float x, y, z;

        public Point3d(float x, float y, float z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }
}
